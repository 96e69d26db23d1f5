/*
 * Code-behind for the main window: its close button ends the whole application, and its header
 * zone drags the window.
 */
using System.Windows;
using System.Windows.Input;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Shutdown ends the whole application, not just this window.
    /// </summary>
    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        System.Windows.Application.Current.Shutdown();
    }

    private void ColorZone_MouseDown(object sender, MouseButtonEventArgs e)
    {
        DragMove();
    }
}
