/*
 * Holds a fixed sample list of three migration-step payloads for binding. The first is a
 * user-settings step with count 1. The other two are table steps with counts 10 and 100, and the
 * last one carries error text. Nothing in this class changes the list after construction.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    public class DatabaseMigrationDialogDVM : BindableBase
    {
       
        public DatabaseMigrationDialogDVM()
        {
            this.MigrationEntityCompletedCollection = new ObservableCollection<MigrationStepCompletedPayload>()
            {
                new MigrationStepCompletedPayload{ Count=1, IsUserSettingStep=true, Name="MigrationStep1", ErrorMessage=""},
                new MigrationStepCompletedPayload{ Count=10, IsUserSettingStep=false, Name="MigrationStep2", ErrorMessage=""},
                new MigrationStepCompletedPayload{ Count=100, IsUserSettingStep=false, Name="MigrationStep3", ErrorMessage="ERROR"},
            };
        }
        public ObservableCollection<MigrationStepCompletedPayload> MigrationEntityCompletedCollection { get; set; }
    }
}
