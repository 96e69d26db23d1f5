/*
 * Migration options read from the "Migration:Options" path. They cover whether to clear the SQLite
 * database first, the page size for reading Access transaction history, whether to use the mock
 * service, and the user settings file settings.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers.Options;
using System.Diagnostics.CodeAnalysis;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options
{
    [SuppressMessage("Style", "IDE0290:Use primary constructor", Justification = "<Pending>")]
    public class MigrationServiceOptions
    {
        public const string SECTION_PATH = "Migration:Options";

        public bool ClearSqliteDbBeforeMigrate { get; set; }
        public int ReadableAccessDbTransactionHistoryPageSize { get; set; }
        public bool UseMockMigrationService { get; set; }
        public UserSettingsFileOptions UserSettingsFileOptions { get; set; }
    }
}
