/*
 * Code-behind for the results dialog; pressing the mouse on its header zone drags the window that
 * hosts it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

/// <summary>
/// Interaction logic for DatabaseMigrationDialogView.xaml
/// </summary>
public partial class DatabaseMigrationDialogView : UserControl
{
    public DatabaseMigrationDialogView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Assumes the control is the direct content of a Window; any other parent makes the cast null
    /// and the call throws.
    /// </summary>
    private void ColorZone_MouseDown(object sender, MouseButtonEventArgs e)
    {
        (Parent as Window).DragMove();
    }
}
