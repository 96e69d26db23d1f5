/*
 * Code-behind for the notification dialog, exposing its data context as a typed view model.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;
using System.Windows.Controls;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

/// <summary>
/// Interaction logic for NotificationDialogView.xaml
/// </summary>
public partial class NotificationDialogView : UserControl
{
    /// <summary>
    /// A DataContext of another type makes this cast throw, and a null DataContext returns null.
    /// </summary>
    public NotificationDialogViewModel Model => (NotificationDialogViewModel) DataContext;

    public NotificationDialogView()
    {
        InitializeComponent();
    }
}
