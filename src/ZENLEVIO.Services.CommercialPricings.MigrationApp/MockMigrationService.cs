/*
 * Simulates a database migration: it does no real work, only waits on timed delays and publishes
 * progress and completion events through the Prism event aggregator so the UI can be exercised.
 * MigrateAsync publishes three indeterminate delete steps, then pages through three fixed entity
 * counts in 256-item pages, publishing progress after each page and a step-completed event per
 * entity, and ends with a migration-completed event. All three entity passes share local counters
 * captured by two lambdas, and calculatePagination must run before each pass to reset them.
 * MigrateUserSettingsAsync publishes one indeterminate step, a step-completed payload flagged as
 * the user-setting step, then the completion event.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using Prism.Events;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp;

public class MockMigrationService : IMockMigrationService
{
    private readonly int _pageSize;
    private readonly IEventAggregator _eventAggregator;

    public MockMigrationService(IEventAggregator eventAggregator)
    {
        _pageSize = 256;
        _eventAggregator = eventAggregator;
    }

    public async Task MigrateAsync(DateTime? transactionHistoryStartDateTime, bool onlyMigrateActiveAccounts)
    {
        PublishMigrationProgress("Delete transaction histories", 0, 0, 0, 0, true);

        await Task.Delay(500);

        PublishMigrationProgress("Delete destination countries", 0, 0, 0, 0, true);

        await Task.Delay(1200);

        PublishMigrationProgress("Delete account informations", 0, 0, 0, 0, true);

        await Task.Delay(800);

        var pageSize = _pageSize;
        var count = 0;
        var remain = count;
        var counter = 0;
        var currentRemaining = 0;
        var pages = 0;

        // Resets the shared closure state for a new entity and rounds the page count up, so 13548
        // items give 52 full pages plus one of 236, which is 53 pages.
        var calculatePagination = new Action<int>(determinedCount =>
        {
            count = determinedCount;
            remain = count;
            counter = 0;
            currentRemaining = 0;
            pages = count / pageSize;
            pages = count % pageSize == 0 ? pages : pages + 1;
        });

        // Clamps the remaining value so a negative difference is never published.
        Func<int> calculateRemaining = () => currentRemaining < 0 ? 0 : currentRemaining;

        #region Transaction Histories

        var entityName = "Transaction histories";

        // Any new entity pass must call calculatePagination first, or it will reuse the previous
        // entity's count, counter and page total.
        calculatePagination(13548);

        try
        {
            // The first event goes out with counter 0, so it reports 0 percent before any page is
            // simulated.
            PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());

            for (var currentPage = 0; currentPage < pages; currentPage++)
            {
                await Task.Delay(30);

                // Math.Min caps the last page at the total, so page 53 moves the counter from
                // 13312 to 13548, not to 13568.
                counter = Math.Min(counter + pageSize, count);
                currentRemaining = remain - counter;

                PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());
            }

            PublishMigrationEntityCompleted(entityName, count);
        }
        catch (Exception exception)
        {
            PublishMigrationEntityCompleted(entityName, count, exception.Message);
        }

        #endregion

        #region Destination Countries

        entityName = "Destination countries";

        calculatePagination(3212);

        try
        {
            PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());

            for (var currentPage = 0; currentPage < pages; currentPage++)
            {
                await Task.Delay(250);

                counter = Math.Min(counter + pageSize, count);
                currentRemaining = remain - counter;

                PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());
            }

            PublishMigrationEntityCompleted(entityName, count);
        }
        catch (Exception exception)
        {
            PublishMigrationEntityCompleted(entityName, count, exception.Message);
        }

        #endregion

        #region Account Informations

        entityName = "Account informations";

        calculatePagination(4212);

        try
        {
            PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());

            for (var currentPage = 0; currentPage < pages; currentPage++)
            {
                await Task.Delay(50);

                counter = Math.Min(counter + pageSize, count);
                currentRemaining = remain - counter;

                PublishMigrationProgress(entityName, count, counter, remain, calculateRemaining());
            }

            // Passes the message "Error" even when the loop ends normally, so this entity is
            // always reported with an error message.
            PublishMigrationEntityCompleted(entityName, count, "Error");
        }
        catch (Exception exception)
        {
            PublishMigrationEntityCompleted(entityName, count, exception.Message);
        }

        #endregion

        _eventAggregator.GetEvent<MigrationCompletedEvent>().Publish(new MigrationCompletedPayload());
    }

    public async Task MigrateUserSettingsAsync()
    {
        PublishMigrationProgress("Migrate user settings", 0, 0, 0, 0, true);

        await Task.Delay(3_500);

        // IsUserSettingStep is the flag the results dialog uses to tell this step apart from the
        // entity steps.
        _eventAggregator.GetEvent<MigrationStepCompletedEvent>().Publish(new MigrationStepCompletedPayload { IsUserSettingStep = true });

        _eventAggregator.GetEvent<MigrationCompletedEvent>().Publish(new MigrationCompletedPayload());
    }

    private void PublishMigrationEntityCompleted(string name, int count, string errorMessage = null)
    {
        _eventAggregator.GetEvent<MigrationStepCompletedEvent>().Publish(new MigrationStepCompletedPayload { Name = name, Count = count, ErrorMessage = errorMessage });
    }

    /// <summary>
    /// The percentage is a fraction from 0 to 1, not 0 to 100, and it stays 0 when count is 0,
    /// which avoids dividing by zero for the indeterminate steps. For example, counter 256 of count
    /// 3212 gives about 0.0797.
    /// </summary>
    private void PublishMigrationProgress(string message, int count, int counter, int remaining, int currentRemain, bool isIndeterminateProgress = false)
    {
        var percentage = 0.0M;

        if (count != 0)
        {
            percentage = (decimal) counter / count;
        }

        _eventAggregator.GetEvent<MigrationProgressEvent>().Publish(new MigrationProgressPayload { Message = message, Count = count, Remaining = currentRemain, Percentage = percentage, IsProgressIndeterminate = isIndeterminateProgress });
    }
}
