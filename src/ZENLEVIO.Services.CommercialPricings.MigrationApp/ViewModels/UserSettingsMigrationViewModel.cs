/*
 * View model for the user settings migration screen. It lets the user pick source and target
 * settings files, checks that each one can be read, passes each choice to the settings file
 * provider, and runs the user settings migration. After each change the path setters ask the
 * provider whether the file exists, so the validity flags follow the provider rather than the
 * typed text. StartMigrationAsync picks the mock or the real migration service from the options
 * and keeps IsBusy true while the migration runs.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Core;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Resources;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    [SuppressMessage("Usage", "CA2211:Non-constant fields should not be visible", Justification = "<Pending>")]
    public class UserSettingsMigrationViewModel : Core.ViewModelBase
    {
        private string _sourceSettingsFile;
        private bool _isCorrectSourceSettingsFile;
        private string _targetSettingsFile;
        private bool _isCorrectTargetSettingsFile;
        private readonly IMigrationService _migrationService;
        /// <summary>
        /// Used in place of _migrationService when UseMockMigrationService is set.
        /// </summary>
        private readonly IMockMigrationService _mockMigrationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserSettingsFileProvider _userSettingsFileProvider;
        private readonly MigrationServiceOptions _migrationServiceOptions;
        public DelegateCommand SelectSourceSettingsFile { get; private set; }
        public DelegateCommand SelectTargetSettingsFile { get; private set; }

        public string SourceSettingsFile
        {
            get { return _sourceSettingsFile; }
            set
            {
                // The callback runs only when the value actually changes, so assigning the same
                // path does not update the provider. The existence check below runs on every
                // assignment.
                SetProperty(ref _sourceSettingsFile, value,
                    () => _userSettingsFileProvider.UpdateSourceUserSettingsFile(value));

                IsCorrectSourceSettingsFile = _userSettingsFileProvider.IsSourceFileExists();
            }
        }

        public bool IsCorrectSourceSettingsFile
        {
            get { return _isCorrectSourceSettingsFile; }
            set { SetProperty(ref _isCorrectSourceSettingsFile, value); }
        }

        public string TargetSettingsFile
        {
            get { return _targetSettingsFile; }
            set
            {
                // Same write-through to the provider as SourceSettingsFile, for the target side.
                SetProperty(ref _targetSettingsFile, value,
                    () => _userSettingsFileProvider.UpdateTargetUserSettingsFile(value));

                IsCorrectTargetSettingsFile = _userSettingsFileProvider.IsTargetFileExists();
            }
        }

        public bool IsCorrectTargetSettingsFile
        {
            get { return _isCorrectTargetSettingsFile; }
            set { SetProperty(ref _isCorrectTargetSettingsFile, value); }
        }

        [SuppressMessage("Style", "IDE0290:Use primary constructor", Justification = "<Pending>")]
        public UserSettingsMigrationViewModel(
            IMigrationService migrationService,
            IMockMigrationService mockMigrationService,
            IEventAggregator eventAggregator,
            IUserSettingsFileProvider userSettingsFileProvider,
            IOptions<MigrationServiceOptions> options)
        {
            _migrationService = migrationService;
            _mockMigrationService = mockMigrationService;
            _eventAggregator = eventAggregator;
            _userSettingsFileProvider = userSettingsFileProvider;

            // The options are captured once, at construction.
            _migrationServiceOptions = options.Value;

            // The backing fields are set directly, so nothing is written back to the provider and
            // no change notifications fire during construction.
            _sourceSettingsFile = _userSettingsFileProvider.GetSourceUserSettingsFile();
            _isCorrectSourceSettingsFile = _userSettingsFileProvider.IsSourceFileExists();

            _targetSettingsFile = _userSettingsFileProvider.GetTargetUserSettingsFile();
            _isCorrectTargetSettingsFile = _userSettingsFileProvider.IsTargetFileExists();

            // Both can-execute checks return true, so both commands stay enabled.
            SelectSourceSettingsFile = new DelegateCommand(SelectSourceSettingsFileHandler, CanSelectSourceSettingsFile);
            SelectTargetSettingsFile = new DelegateCommand(SelectTargetSettingsFileHandler, CanSelectTargetSettingsFile);
        }

        private bool CanSelectTargetSettingsFile() => true;
        private void SelectTargetSettingsFileHandler()
        {
            // The dialog opens in the roaming application data folder and lists only .config
            // files.
            OpenFileDialog openFileDialog = new()
            {
                FileName = "",
                DefaultExt = ".config",
                Filter = "Application Settings (.config)|*.config",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            };

            // Show open file dialog box
            if (openFileDialog.ShowDialog().Equals(true))
            {
                // If the chosen file can't be read, the target path is cleared first, which
                // updates the provider and resets the flag through its existence check. Only then
                // does the blocking error dialog appear.
                if (!EnsureFileCanBeOpened(openFileDialog.FileName))
                {
                    TargetSettingsFile = string.Empty;
                    NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrFileCantBeOpened"]);
                    return;
                }

                // Only a readable file becomes the target. Cancelling the dialog leaves the
                // current path as it is.
                TargetSettingsFile = openFileDialog.FileName;
            }
        }

        private bool CanSelectSourceSettingsFile() => true;
        private void SelectSourceSettingsFileHandler()
        {
            OpenFileDialog openFileDialog = new()
            {
                FileName = "",
                DefaultExt = ".config",
                Filter = "Application Settings (.config)|*.config",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            };

            // Show open file dialog box
            if (openFileDialog.ShowDialog().Equals(true))
            {
                // Same flow as the target handler: an unreadable file clears the source path and
                // the provider entry before the error is shown.
                if (!EnsureFileCanBeOpened(openFileDialog.FileName))
                {
                    SourceSettingsFile = string.Empty;
                    NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrFileCantBeOpened"]);
                    return;
                }

                SourceSettingsFile = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// IsBusy is reset in finally, so the busy state ends even when the migration throws. The
        /// exception still reaches the caller.
        /// </summary>
        public async Task StartMigrationAsync()
        {
            IsBusy = true;

            try
            {
                // The choice between services is read from the options captured in the
                // constructor.
                if (_migrationServiceOptions.UseMockMigrationService)
                {
                    await _mockMigrationService.MigrateUserSettingsAsync();
                }
                else
                {
                    await _migrationService.MigrateUserSettingsAsync();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Reads the whole file only to prove it opens, and the contents are discarded. Any
        /// exception, such as a missing file or denied access, gives false.
        /// </summary>
        private bool EnsureFileCanBeOpened(string fileName)
        {
            try
            {
                File.ReadAllText(fileName);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
