/*
 * Code-behind for the user settings migration view, exposing its data context as a typed view
 * model.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;
using System.Windows.Controls;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

/// <summary>
/// Interaction logic for UserSettingsMigrationView.xaml
/// </summary>
public partial class UserSettingsMigrationView : UserControl
{
    /// <summary>
    /// A DataContext of another type makes this cast throw, and a null DataContext returns null.
    /// </summary>
    public UserSettingsMigrationViewModel Model => (UserSettingsMigrationViewModel) DataContext;

    public UserSettingsMigrationView()
    {
        InitializeComponent();
    }
}
