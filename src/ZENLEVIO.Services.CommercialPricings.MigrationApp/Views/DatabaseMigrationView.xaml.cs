/*
 * Code-behind for the database migration view, exposing its data context as a typed view model.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;
using System.Windows.Controls;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

/// <summary>
/// Interaction logic for DatabaseMigrationView.xaml
/// </summary>
public partial class DatabaseMigrationView : UserControl
{
    /// <summary>
    /// A DataContext of another type makes this cast throw, and a null DataContext returns null.
    /// </summary>
    public DatabaseMigrationViewModel Model => (DatabaseMigrationViewModel) DataContext;

    public DatabaseMigrationView()
    {
        InitializeComponent();
    }
}
