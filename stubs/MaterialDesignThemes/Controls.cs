// Stand-in for the NuGet package MaterialDesignThemes (not served here): ColorZone and PackIcon as plain WPF
// controls for the xmlns http://materialdesigninxaml.net/winfx/xaml/themes, with only the members the views use.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf;

public enum ColorZoneMode
{
    Standard,
    PrimaryMid
}

/// <summary>A content area filled with the colour of its mode.</summary>
public class ColorZone : ContentControl
{
    public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
        nameof(Mode), typeof(ColorZoneMode), typeof(ColorZone), new PropertyMetadata(ColorZoneMode.Standard, ModeChanged));

    public ColorZoneMode Mode
    {
        get => (ColorZoneMode)GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }

    private static void ModeChanged(DependencyObject zone, DependencyPropertyChangedEventArgs e)
    {
        var primary = (ColorZoneMode)e.NewValue == ColorZoneMode.PrimaryMid;
        ((ColorZone)zone).Background = primary ? Brushes.MediumPurple : Brushes.Transparent;
        ((ColorZone)zone).Foreground = primary ? Brushes.White : Brushes.Black;
    }
}

public enum PackIconKind
{
    Close,
    Play
}

/// <summary>An icon shown as the name of its kind.</summary>
public class PackIcon : TextBlock
{
    public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
        nameof(Kind), typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(PackIconKind.Close, (icon, e) => ((PackIcon)icon).Text = e.NewValue.ToString()));

    public PackIconKind Kind
    {
        get => (PackIconKind)GetValue(KindProperty);
        set => SetValue(KindProperty, value);
    }
}
