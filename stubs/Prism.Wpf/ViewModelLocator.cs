// Stand-in for the NuGet package Prism.Wpf (not served here): ViewModelLocator.AutoWireViewModel for the xmlns
// http://prismlibrary.com/. A view X.Views.FooView gets X.ViewModels.FooViewModel from ViewModelLocationProvider.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]

namespace Prism.Mvvm;

public static class ViewModelLocator
{
    public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
        "AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), new PropertyMetadata(false, AutoWireViewModelChanged));

    public static bool GetAutoWireViewModel(DependencyObject element) => (bool)element.GetValue(AutoWireViewModelProperty);

    public static void SetAutoWireViewModel(DependencyObject element, bool value) => element.SetValue(AutoWireViewModelProperty, value);

    private static void AutoWireViewModelChanged(DependencyObject view, DependencyPropertyChangedEventArgs e)
    {
        if (!(bool)e.NewValue || view is not FrameworkElement element)
            return;

        var viewType = view.GetType();
        // This stub always appends "Model", unlike Prism, which appends "ViewModel" when the view
        // name does not end in "View".
        var viewModelName = viewType.FullName!.Replace(".Views.", ".ViewModels.") + "Model";
        var viewModelType = viewType.Assembly.GetType(viewModelName)
            ?? throw new InvalidOperationException($"No view model {viewModelName} for {viewType.FullName}.");
        element.DataContext = ViewModelLocationProvider.CreateViewModel(viewModelType);
    }
}
