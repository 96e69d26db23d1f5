/*
 * Contract for running the data migration, with an optional start date for transaction history and
 * a filter for active accounts only, plus a separate user settings migration.
 */
using System;
using System.Threading.Tasks;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Services
{
    public interface IMigrationService
    {
        Task MigrateAsync(DateTime? transactionHistoryStartDateTime, bool onlyMigrateActiveAccounts);
        Task MigrateUserSettingsAsync();
    }
}
