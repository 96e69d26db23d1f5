/*
 * Backs a Prism dialog that shows migration step results. OnDialogOpened reads "message" and
 * "payload" from the dialog parameters and splits the payloads into entity steps, which go to a
 * collection, and the single user-setting step, which gets its own property. CloseDialog turns a
 * string command parameter into a dialog result and raises RequestClose.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Core;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;

public class DatabaseMigrationDialogViewModel : ViewModelBase, IDialogAware
{
    private DelegateCommand<string> _closeDialogCommand;
    public DelegateCommand<string> CloseDialogCommand => _closeDialogCommand ?? (_closeDialogCommand = new DelegateCommand<string>(CloseDialog));

    private string _message;

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    private string _title = "Notification";

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Payload { get; set; }

    public event Action<IDialogResult> RequestClose;

    /// <summary>
    /// The check ignores case: "true" gives OK, "false" gives Cancel, and anything else, null
    /// included, gives None.
    /// </summary>
    protected virtual void CloseDialog(string parameter)
    {
        var result = ButtonResult.None;

        if (parameter?.ToLower() == "true")
        {
            result = ButtonResult.OK;
        }
        else if (parameter?.ToLower() == "false")
        {
            result = ButtonResult.Cancel;
        }

        RaiseRequestClose(new DialogResult(result));
    }

    private ObservableCollection<MigrationStepCompletedPayload> _migrationEntityCompletedCollection = new();
    public ObservableCollection<MigrationStepCompletedPayload> MigrationEntityCompletedCollection
    {
        get => _migrationEntityCompletedCollection;
        set
        {
            if (SetProperty(ref _migrationEntityCompletedCollection, value))
            {
                RaisePropertyChanged(nameof(MigrationEntityCompletedCollection));
            }
        }
    }

    private MigrationStepCompletedPayload _migrationUserSettingCompleted;
    public MigrationStepCompletedPayload MigrationUserSettingCompleted
    {
        get => _migrationUserSettingCompleted;
        set
        {
            if (SetProperty(ref _migrationUserSettingCompleted, value))
            {
                RaisePropertyChanged(nameof(MigrationUserSettingCompleted));
            }
        }
    }

    public virtual void RaiseRequestClose(IDialogResult dialogResult) => RequestClose(dialogResult);
    public bool CanCloseDialog() => true;

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened(IDialogParameters parameters)
    {
        this.Message = parameters.GetValue<string>("message");

        var payload = parameters.GetValue<IEnumerable<MigrationStepCompletedPayload>>("payload");
        // Where is lazy, so the payload sequence is enumerated twice: once here and once for the
        // user-setting lookup below.
        var migrationEntityCompleted = payload.Where(pl => pl.IsUserSettingStep == false);

        foreach (var item in migrationEntityCompleted)
        {
            // Items are added to the existing collection, not replacing it, so the bound view sees
            // each insertion.
            MigrationEntityCompletedCollection.Add(item);
        }

        // Single throws unless the payload holds exactly one user-setting step, so callers must
        // always include one.
        MigrationUserSettingCompleted = payload.Where(pl => pl.IsUserSettingStep).Single();
    }
}
