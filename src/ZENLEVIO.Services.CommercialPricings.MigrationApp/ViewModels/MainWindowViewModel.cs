/*
 * Coordinates a full migration run and mirrors its progress. The constructor subscribes to three
 * aggregator events. Progress events drive the bar's value, text and indeterminate mode;
 * step-completed events are merged into MigrationStepCompletedCollection by step name; and the
 * completed event resets the bar. StartMigrationAsync finds the user-settings and database views
 * and awaits the user-settings migration, then the database migration. It then logs one line per
 * collected step and either opens the finished dialog or shows an error notification.
 */
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Linq;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Core;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Resources;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IDialogService _dialogService;
        private readonly ILogger<MainWindowViewModel> _logger;

        private double _progressBarValue;
        private string _progressBarText;
        private bool _isProgressIndeterminate;

        public DelegateCommand StartMigrationCommand { get; private set; }
        /// <summary>
        /// Passed to the finished dialog as its payload. Entries are added or updated by name and
        /// nothing in this class removes them, so steps from an earlier run remain.
        /// </summary>
        public IList<MigrationStepCompletedPayload> MigrationStepCompletedCollection { get; set; } = new List<MigrationStepCompletedPayload>();
        
        public double ProgressBarValue
        {
            get => _progressBarValue;
            set => SetProperty(ref _progressBarValue, value);
        }

        public string ProgressBarText
        {
            get => _progressBarText;
            set => SetProperty(ref _progressBarText, value);
        }

        public bool IsProgressIndeterminate
        {
            get => _isProgressIndeterminate;
            set => SetProperty(ref _isProgressIndeterminate, value);
        }

        public MainWindowViewModel(IEventAggregator eventAggregator, IDialogService dialogService, ILogger<MainWindowViewModel> logger)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
            _logger = logger;

            // Subscribed with Prism's default options, so each handler runs on the thread that
            // publishes the event.
            _eventAggregator.GetEvent<MigrationProgressEvent>().Subscribe(MigrationProgressHandler);
            _eventAggregator.GetEvent<MigrationStepCompletedEvent>().Subscribe(MigrationStepCompletedHandler);
            _eventAggregator.GetEvent<MigrationCompletedEvent>().Subscribe(MigrationCompletedHandler);

            StartMigrationCommand = new DelegateCommand(StartMigrationAsync, CanStartMigration);
        }

        private void MigrationProgressHandler(MigrationProgressPayload migrationProgress)
        {
            // Determinate updates at 0% are ignored and leave the bar as it is. An indeterminate
            // update is shown whatever its percentage.
            if (migrationProgress.Percentage == 0 && !migrationProgress.IsProgressIndeterminate) return;
            // For an indeterminate update, only the message is shown and the bar value is left
            // unchanged.
            if (migrationProgress.IsProgressIndeterminate)
            {
                ProgressBarText = migrationProgress.Message;
            }
            else
            {
                ProgressBarValue = migrationProgress.ConvertPercentageToDouble();
                ProgressBarText = $"{migrationProgress.Message} {migrationProgress.PercentageText}";
            }
            IsProgressIndeterminate = migrationProgress.IsProgressIndeterminate;
            // Logs each accepted update at debug level; skipped 0% updates are not logged.
            _logger.LogDebug($"Remain {migrationProgress.Remaining}\tfrom {migrationProgress.Count} {migrationProgress.Message}\t{migrationProgress.PercentageText} inserted");
        }

        private void MigrationStepCompletedHandler(MigrationStepCompletedPayload migrationEntityCompleted)
        {
            // Upsert by Name. A repeated step overwrites Count and ErrorMessage on the existing
            // entry, which keeps its original IsUserSettingStep, and a new name is appended. For
            // example, events A(10), B(5), A(12) leave two entries: A with 12 and B with 5.
            var entity = MigrationStepCompletedCollection.FirstOrDefault(i => i.Name == migrationEntityCompleted.Name);
            if (entity != null)
            {
                entity.Count = migrationEntityCompleted.Count;
                entity.ErrorMessage = migrationEntityCompleted.ErrorMessage;
            }
            else
            {
                MigrationStepCompletedCollection.Add(migrationEntityCompleted);
            }
        }

        private void MigrationCompletedHandler(MigrationCompletedPayload migrationCompleted)
        {
            // Only the bar is reset; the step collection and the busy state are left alone.
            ResetProgressBar();
        }

        private void ShowMigrationFinishedDialog()
        {
            var message = "This is a message that should be shown in the dialog.";
            // The dialog receives the live collection under "payload" and the fixed text under
            // "message". Its result callback does nothing.
            var parameters = new DialogParameters { { "message", message }, { "payload", MigrationStepCompletedCollection } };
            _dialogService.ShowDialog(nameof(DatabaseMigrationDialogView), parameters, r =>
            {
            });
        }

        private void ResetProgressBar()
        {
            ProgressBarValue = 0;
            ProgressBarText = string.Empty;
            IsProgressIndeterminate = false;
        }

        private async void StartMigrationAsync()
        {
            // Stays false unless an exception reaches the catch, and it decides between the
            // finished dialog and the error notification.
            bool migrationFailed = false;
            try
            {
                IsBusy = true;

                // Both views are looked up by name through App. A null result would throw when its
                // Model is read, inside the try, and would count as a failed migration.
                var databaseMigrationView = App.FindVisualChild<DatabaseMigrationView>("DatabaseMigrationView");
                var userSettingsMigrationView = App.FindVisualChild<UserSettingsMigrationView>("UserSettingsMigrationView");
                _logger.LogInformation("Starting UserSettings Migration.");
                _logger.LogInformation("Using Source Settings File: {SourceSettingsFile}", userSettingsMigrationView.Model.SourceSettingsFile);
                _logger.LogInformation("Using Target Settings File: {TargetSettingsFile}", userSettingsMigrationView.Model.TargetSettingsFile);
                // User settings are migrated before the database; if this await throws, the
                // database migration is not started.
                await userSettingsMigrationView.Model.StartMigrationAsync();

                _logger.LogInformation("Starting Database Migration.");
                _logger.LogInformation("Using Source Access Database: {AccessDbPath}", databaseMigrationView.Model.AccessDbPath);
                _logger.LogInformation("Using Target Sqlite Database: {SqliteDbPath}", databaseMigrationView.Model.SqliteDbPath);
                // Matches the rule in the database view model: with limiting on, the cut-off date
                // is used; otherwise null is passed, which the log below reports as all
                // transactions.
                if (databaseMigrationView.Model.IsCheckedLimitTransactions)
                {
                    _logger.LogInformation("Import Transaction starting from date: {MigrateTransactionDateTime}", databaseMigrationView.Model.MigrateTransactionDateTime);
                }
                else
                {
                    _logger.LogInformation("Import all Transactions");
                }
                _logger.LogInformation("Migrate Only active accounts: {MigrateOnlyActiveAccounts}", databaseMigrationView.Model.MigrateOnlyActiveAccounts);
                await databaseMigrationView.Model.StartMigrationAsync();
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, and the run does not rethrow it.
                migrationFailed = true;
                _logger.LogError(ex, "An error occurred during the migration.");
            }
            finally
            {
                // The summary below runs after success or failure, over every step collected so
                // far.
                IsBusy = false;

                foreach (var item in MigrationStepCompletedCollection)
                {
                    if (item.IsUserSettingStep)
                    {
                        if(item.HasError)
                        {
                            // The doubled braces leave a literal {errorMessage} placeholder in the
                            // template, which item.ErrorMessage fills.
                            _logger.LogError($"UserSettings Imported failed; Error: {{errorMessage}}", item.ErrorMessage);
                            
                        }
                        else
                        {
                            _logger.LogInformation("UserSettings imported");
                        }
                    }
                    else
                    {
                        if(item.HasError)
                        {
                            _logger.LogError("Table: {name} - Imported: {count}; Error: {errorMessage}", item.Name, item.Count, item.ErrorMessage);
                        }
                        else
                        {
                            _logger.LogInformation("Table: {name} - Imported: {count}", item.Name, item.Count);
                        }
                    }
                }

                // A failure shows the localized error instead of the dialog, and the step log
                // above is written either way.
                if (!migrationFailed)
                {
                    ShowMigrationFinishedDialog();
                }
                else
                {
                    NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrMigrationFailed"]);
                }
            }
        }

        private bool CanStartMigration()
        {
            return true;
        }
    }
}
