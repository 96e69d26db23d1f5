/*
 * Backs the database-migration view. The user picks a source Access file and a target SQLite file,
 * and each choice is checked through the data-source providers. The constructor wires the four
 * commands, sets a default transaction cut-off and tries the connection strings from configuration
 * without reporting open failures. StartMigrationAsync reads the limit flag, the cut-off date and
 * the active-accounts flag. It passes them to either the mock or the real migration service, as
 * the options choose, and keeps IsBusy set while it runs.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using Prism.Commands;
using System;
using System.IO;
using ZENLEVIO.Services.CommercialPricings.Application.DataSource;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Core;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Resources;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.DataSource;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    public class DatabaseMigrationViewModel : ViewModelBase
    {
        private bool _migrateOnlyActiveAccounts;
        private DateTime _migrateTransactionDateTime;
        /// <summary>
        /// Backs IsCheckedLimitTransactions. When true, the cut-off date is passed to the migration
        /// service; when false, null is passed.
        /// </summary>
        private bool _isCheckedMigrateAllTransaction;
        /// <summary>
        /// This flag and the next are written only when a connection succeeds, from the provider's
        /// kind check. A failed connection leaves them unchanged.
        /// </summary>
        private bool _isCorrectAccessDbBeenSelected;
        private bool _isCorrectSqliteDbBeenSelected;
        /// <summary>
        /// These paths are set only after a successful connection, even when the kind check then
        /// fails.
        /// </summary>
        private string _accessDbPath;
        private string _sqliteDbPath;

        /// <summary>
        /// Both file pickers start in this folder, and it is created first if it does not exist.
        /// </summary>
        private readonly string defaultDbPath = @"C:\ProgramData\mailreport PostBase";

        /// <summary>
        /// Used instead of _migrationService when the options enable the mock service.
        /// </summary>
        private readonly IMockMigrationService _mockMigrationService;
        private readonly IMigrationService _migrationService;
        private readonly IAccessDataSourceProvider _accessDataSourceProvider;
        private readonly ISqliteDataSourceProvider _sqliteDataSourceProvider;
        private readonly ISqliteMigrationDataSourceProvider _sqliteMigrationDataSourceProvider;
        private readonly IConfiguration _configuration;
        private readonly MigrationServiceOptions _migrationServiceOptions;

        public DelegateCommand StartMigrationCommand { get; private set; }
        public DelegateCommand SelectAccessDbCommand { get; private set; }
        public DelegateCommand SelectSqliteDbCommand { get; private set; }
        public DelegateCommand CheckedMigrateAllTransactionCommand { get; private set; }

        public bool MigrateOnlyActiveAccounts
        {
            get { return _migrateOnlyActiveAccounts; }
            set { SetProperty(ref _migrateOnlyActiveAccounts, value); }
        }
        
        public DateTime MigrateTransactionDateTime
        {
            get { return _migrateTransactionDateTime; }
            set { SetProperty(ref _migrateTransactionDateTime, value); }
        }

        /// <summary>
        /// The name differs from its backing field. It is true by default and is toggled by
        /// CheckedMigrateAllTransactionCommand.
        /// </summary>
        public bool IsCheckedLimitTransactions
        {
            get { return _isCheckedMigrateAllTransaction; }
            set { SetProperty(ref _isCheckedMigrateAllTransaction, value); }
        }

        public bool IsCorrectAccessDbBeenSelected
        {
            get { return _isCorrectAccessDbBeenSelected; }
            set { SetProperty(ref _isCorrectAccessDbBeenSelected, value); }
        }

        public bool IsCorrectSqliteDbBeenSelected
        {
            get { return _isCorrectSqliteDbBeenSelected; }
            set { SetProperty(ref _isCorrectSqliteDbBeenSelected, value); }
        }

        public string AccessDbPath
        {
            get { return _accessDbPath; }
            set { SetProperty(ref _accessDbPath, value); }
        }

        public string SqliteDbPath
        {
            get { return _sqliteDbPath; }
            set { SetProperty(ref _sqliteDbPath, value); }
        }

        public DatabaseMigrationViewModel(
            IMigrationService migrationService,
            IMockMigrationService mockMigrationService,
            IAccessDataSourceProvider accessDataSourceProvider,
            ISqliteMigrationDataSourceProvider sqliteMigrationDataSourceProvider,
            IOptions<MigrationServiceOptions> options,
            IConfiguration configuration,
            ISqliteDataSourceProvider sqliteDataSourceProvider)
        {
            _migrationService = migrationService;
            _mockMigrationService = mockMigrationService;
            _accessDataSourceProvider = accessDataSourceProvider;
            _sqliteDataSourceProvider = sqliteDataSourceProvider;
            _sqliteMigrationDataSourceProvider = sqliteMigrationDataSourceProvider;
            _migrationServiceOptions = options.Value;
            _configuration = configuration;

            SelectAccessDbCommand = new DelegateCommand(SelectAccessDbHandler, CanSelectAccessDb);
            SelectSqliteDbCommand = new DelegateCommand(SelectSqliteDbHandler, CanSelectSqliteDb);
            StartMigrationCommand = new DelegateCommand(StartMigrationHandlerAsync, CanStartMigration);
            CheckedMigrateAllTransactionCommand = new DelegateCommand(CheckedMigrateAllTransactionHandler, CanCheckedMigrateAllTransaction);

            // The default cut-off is January 1 of the previous year, so a run in year N starts
            // from January 1 of year N-1. It is assigned to the field directly, so no change
            // notification is raised.
            _migrateTransactionDateTime = new DateTime(DateTime.Now.Year - 1, 01, 01);
            // Limiting is on by default, so the cut-off date above is used unless the user toggles
            // it off.
            IsCheckedLimitTransactions = true;

            // The startup checks use the configured connection strings and pass true, so a failed
            // connection stays silent. A wrong database kind is still reported.
            CheckAndSetConnectionStringForSqliteMigrateContext(_configuration.GetConnectionString("Sqlite"), true);
            CheckAndSetConnectionStringForAccessDb(_configuration.GetConnectionString("Access"), true);
        }

        private void CheckedMigrateAllTransactionHandler()
        {
            // Inverts the current value, so each invocation switches limiting on or off.
            IsCheckedLimitTransactions = !IsCheckedLimitTransactions;
        }

        private bool CanCheckedMigrateAllTransaction()
        {
            return true;
        }

        /// <summary>
        /// Wraps the Task-returning method so the command can run it. Because it is async void, any
        /// exception is raised on the calling context instead of being returned.
        /// </summary>
        private async void StartMigrationHandlerAsync()
        {
            await StartMigrationAsync();
        }

        private bool CanStartMigration()
        {
            return true;
        }

        private void SelectAccessDbHandler()
        {
            if (!Directory.Exists(defaultDbPath))
            {
                Directory.CreateDirectory(defaultDbPath);
            }

            var dialog = new OpenFileDialog();
            dialog.FileName = "ComP";
            dialog.DefaultExt = ".accdb";
            dialog.DefaultDirectory = defaultDbPath;
            dialog.Filter = "Db documents (.accdb)|*.accdb";
            // ShowDialog returns a nullable bool, and only an explicit true (a file was chosen)
            // goes on; cancelling gives false.
            if (dialog.ShowDialog().Equals(true))
            {
                CheckAndSetConnectionStringForAccessDb(dialog.FileName);
            }
        }

        private bool CanSelectAccessDb()
        {
            return true;
        }

        private void SelectSqliteDbHandler()
        {
            if (!Directory.Exists(defaultDbPath))
            {
                Directory.CreateDirectory(defaultDbPath);
            }

            var dialog = new OpenFileDialog();
            dialog.FileName = "ComP";
            dialog.DefaultExt = ".db";
            dialog.DefaultDirectory = defaultDbPath;
            dialog.Filter = "Db documents (.db)|*.db";
            if (dialog.ShowDialog().Equals(true))
            {
                CheckAndSetConnectionStringForSqliteMigrateContext(dialog.FileName);
            }
        }

        private bool CanSelectSqliteDb()
        {
            return true;
        }

        /// <summary>
        /// Points the Access provider at path and accepts it if a connection opens, with IsJet
        /// deciding the flag. With the wrong kind, an error is shown but the path is still stored.
        /// With no connection, the flag and path keep their old values, and an error is shown
        /// unless this is the startup check.
        /// </summary>
        private void CheckAndSetConnectionStringForAccessDb(string path, bool isInitialCheck = false)
        {
            _accessDataSourceProvider.SetConnectionString(path);
            if (_accessDataSourceProvider.CanConnect())
            {
                IsCorrectAccessDbBeenSelected = _accessDataSourceProvider.IsJet();
                if (!IsCorrectAccessDbBeenSelected)
                {
                    NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrWrongAccessDb"]);
                }
                AccessDbPath = path;
                return;
            }

            if (isInitialCheck == true) return;
            NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrCantOpenAccessDb"]);
        }

        /// <summary>
        /// Follows the same pattern for the target, but both SQLite providers must connect, and
        /// only the migration provider's IsSqlite result sets the flag.
        /// </summary>
        private void CheckAndSetConnectionStringForSqliteMigrateContext(string path, bool isInitialCheck = false)
        {

            // A bare file path becomes a connection string by prefixing Data Source. Text that
            // already contains Data Source (in any case) is not passed to the providers here, so
            // they keep whatever connection string they already held. path must not be null.
            if (path.IndexOf("Data Source", StringComparison.CurrentCultureIgnoreCase) == -1)
            {
                _sqliteDataSourceProvider.SetConnectionString("Data Source =" + path);
                _sqliteMigrationDataSourceProvider.SetConnectionString("Data Source =" + path);
            }

            // The && skips the second CanConnect once the first one fails.
            if (_sqliteMigrationDataSourceProvider.CanConnect() && _sqliteDataSourceProvider.CanConnect())
            {
                IsCorrectSqliteDbBeenSelected = _sqliteMigrationDataSourceProvider.IsSqlite();
                if (!IsCorrectSqliteDbBeenSelected)
                {
                    NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrWrongSqliteDb"]);
                }
                SqliteDbPath = path;
                return;
            }

            if (isInitialCheck == true) return;
            NotificationService.Instance.ShowError(LocalizedStrings.Instance["ErrCantOpenSqliteDb"]);
        }

        public async Task StartMigrationAsync()
        {
            IsBusy = true;
            // An unchecked limit passes null; a checked limit passes the chosen date, which by
            // default is January 1 of the previous year.
            var limitAccountDateTime = IsCheckedLimitTransactions == false ? null : (DateTime?)MigrateTransactionDateTime;
            try
            {
                // The options flag picks the implementation, and both implementations receive the
                // same two arguments.
                if (_migrationServiceOptions.UseMockMigrationService)
                {
                    await _mockMigrationService.MigrateAsync(limitAccountDateTime, MigrateOnlyActiveAccounts);
                }
                else
                {
                    await _migrationService.MigrateAsync(limitAccountDateTime, MigrateOnlyActiveAccounts);
                }
            }
            finally
            {
                // Runs even when the migration throws, so the busy state is cleared; the exception
                // still propagates to the caller.
                IsBusy = false;
            }
        }
    }
}
