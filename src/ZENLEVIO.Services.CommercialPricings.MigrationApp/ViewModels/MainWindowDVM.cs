/*
 * Offers a fixed title string on a bindable class that has no other behavior.
 */
using Prism.Mvvm;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    public class MainWindowDVM : BindableBase
    {
        public string Title { get; set; } = "Design Time Title";
        public MainWindowDVM()
        {
        }
    }
}
