/*
 * Integration tests for migrating the Access database into SQLite. Each test may first edit the
 * Access fixture, then runs MigrationService through a provider built like the program's, reads
 * the SQLite target back, and checks the step and progress events it published. Together they
 * cover a full copy with ids and joined 32-bit halves, a since-date cut-off, a failing step that
 * does not stop the later ones, clearing the target first, leaving out inactive accounts, and
 * copying or missing the user settings file.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prism.Events;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;
using ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using Access = ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain;

namespace ZENLEVIO.Services.CommercialPricings.Tests;

public class MigrationServiceTests : IDisposable
{
    /// <summary>
    /// Fresh databases for each test. The two lists collect every step-completed and progress
    /// payload published during a run.
    /// </summary>
    private readonly TestDatabases _databases = new();
    private readonly List<MigrationStepCompletedPayload> _steps = new();
    private readonly List<MigrationProgressPayload> _progress = new();

    public MigrationServiceTests()
    {
        _databases.CreateAccess();
        _databases.CreateSqlite();
    }

    public void Dispose() => _databases.Dispose();

    private async Task MigrateAsync(DateTime? since = null, bool onlyActiveAccounts = false, bool clearTarget = false)
    {
        // Each run builds its own provider, with the clear-target flag written into the settings
        // key read from Migration:Options. The using disposes that provider once the run ends.
        using var services = _databases.BuildProgramServices(settings => settings["Migration:Options:ClearSqliteDbBeforeMigrate"] = clearTarget.ToString());
        // Subscribing before MigrateAsync starts means no report is missed. Subscribers run on the
        // publisher's thread, so the lists are filled by the time the await returns.
        services.GetRequiredService<IEventAggregator>().GetEvent<MigrationStepCompletedEvent>().Subscribe(_steps.Add);
        services.GetRequiredService<IEventAggregator>().GetEvent<MigrationProgressEvent>().Subscribe(_progress.Add);
        await services.GetRequiredService<IMigrationService>().MigrateAsync(since, onlyActiveAccounts);
    }

    /// <summary>
    /// Reads every row of T from the SQLite target through a fresh untracked context, so each call
    /// sees what the migration wrote.
    /// </summary>
    private List<T> Target<T>() where T : class
    {
        using var context = _databases.CreateSqliteContext();
        return context.Set<T>().AsNoTracking().ToList();
    }

    [Fact]
    public async Task MigrateAsync_CopiesEveryTableWithItsIdsAndJoinedHalves()
    {
        await MigrateAsync();

        Assert.Equal([1L], Target<ChargeType>().Select(e => e.Id));
        Assert.Equal([1L], Target<DestinationCountry>().Select(e => e.Id));
        Assert.Equal([1L], Target<FinalDestinationType>().Select(e => e.Id));
        Assert.Equal([1L], Target<ExtraService>().Select(e => e.Id));
        Assert.Equal([1L], Target<ConfirmationState>().Select(e => e.Id));
        Assert.Equal([1L], Target<Advert>().Select(e => e.Id));
        Assert.Equal([1L], Target<AccountAdvertBinding>().Select(e => e.Id));
        // Account 1's charge joins high 1 and low 5. Account 2 has no charge and stays null
        // instead of becoming 0.
        Assert.Equal([(1L, (1L << 32) + 5), (2L, (long?)null)], Target<AccountInformation>().OrderBy(e => e.Id).Select(e => (e.Id, e.Charge)));

        var transactions = Target<TransactionHistory>().OrderBy(e => e.Id).ToList();
        Assert.Equal([1L, 2L, 3L, 4L, 5L], transactions.Select(e => e.Id));
        Assert.Equal((1L << 32) + 5, transactions[4].BaseRate);
        Assert.Equal(2L << 32, transactions[4].DescendingReg);
        var extraService = Target<TransactionExtraService>().OrderBy(e => e.TransactionId).First();
        // The first extra service's charge joins high 1 and low 3, while its ItemValue stays null.
        Assert.Equal(((1L << 32) + 3, (long?)null), (extraService.Charge, extraService.ItemValue));
        Assert.Equal(5, Target<TransactionExtraService>().Count);
        // Every manual accounting row carries (1L << 32) + 9 = 4294967305.
        Assert.All(Target<ManuallyAccountingHistory>(), e => Assert.Equal((1L << 32) + 9, e.TotalAmount));
        Assert.Equal(5, Target<ManuallyAccountingHistory>().Count);

        // One completed step is published per table, named after the entity type and carrying the
        // number of rows copied.
        Assert.Equal(5, _steps.Single(step => step.Name == nameof(TransactionHistory)).Count);
        Assert.Equal(5, _steps.Single(step => step.Name == nameof(ManuallyAccountingHistory)).Count);
        Assert.Equal(2, _steps.Single(step => step.Name == nameof(AccountInformation)).Count);
        Assert.DoesNotContain(_steps, step => step.HasError);
        // Only reports strictly between 0 and 1 are kept, so the check ignores start and end
        // reports. The expected Remaining sequence is 3, 3, 1, 1, repeated twice.
        Assert.Equal([3, 3, 1, 1, 3, 3, 1, 1], _progress.Where(p => p.Percentage is > 0 and < 1).Select(p => p.Remaining));
    }

    [Fact]
    public async Task MigrateAsync_SinceADate_LeavesOlderTransactionsAndTheirExtraServicesBehind()
    {
        using (var context = _databases.CreateAccessContext())
        {
            // Moving transaction 4 and manual accounting entry 4 to Old leaves only ids 3 and 5
            // after a since of Recent minus one day.
            context.Set<Access.TransactionHistories.TransactionHistory>().Single(e => e.Id == 4).TransactionTimestamp = TestDatabases.Old;
            context.Set<Access.ManuallyAccountingHistories.ManuallyAccountingHistory>().Single(e => e.Id == 4).AccountingTimestamp = TestDatabases.Old;
            context.SaveChanges();
        }

        await MigrateAsync(since: TestDatabases.Recent.AddDays(-1));

        Assert.Equal([3L, 5L], Target<TransactionHistory>().Select(e => e.Id).Order());
        // Extra services follow their transactions: only those of transactions 3 and 5 arrive.
        Assert.Equal([3L, 5L], Target<TransactionExtraService>().Select(e => e.TransactionId).Order());
        Assert.Equal([3L, 5L], Target<ManuallyAccountingHistory>().Select(e => e.Id).Order());
    }

    [Fact]
    public async Task MigrateAsync_SinceADate_WhenNoTransactionIsCopied_GoesOnWithTheLaterSteps()
    {
        using (var context = _databases.CreateAccessContext())
        {
            context.Database.OpenConnection();
            context.Database.ExecuteSqlRaw("PRAGMA foreign_keys = OFF");
            context.Set<Access.TransactionHistories.TransactionHistory>().Single(e => e.Id == 3).Account1Id = 3;
            context.SaveChanges();
        }

        await MigrateAsync(since: TestDatabases.Recent.AddDays(-1));

        // The broken link fails the TransactionHistory step as a whole, so no transaction arrives,
        // not even those with valid accounts.
        Assert.Empty(Target<TransactionHistory>());
        Assert.True(_steps.Single(step => step.Name == nameof(TransactionHistory)).HasError);
        // The failed step is reported with HasError, and the later manual accounting step still
        // copies its three rows.
        Assert.Equal(3, Target<ManuallyAccountingHistory>().Count);
    }

    [Fact]
    public async Task MigrateAsync_ClearingTheTargetFirst_ReplacesItsRows()
    {
        using (var context = _databases.CreateSqliteContext())
        {
            // Row 1 clashes with the source's row 1, and row 99 has no source row. Clearing first
            // must drop 99 and replace the stale name.
            context.Add(new DestinationCountry { Id = 1, Name = "Stale" });
            context.Add(new DestinationCountry { Id = 99, Name = "Gone" });
            context.SaveChanges();
        }

        await MigrateAsync(clearTarget: true);

        Assert.Equal([(1L, "Polska")], Target<DestinationCountry>().Select(e => (e.Id, e.Name)));
        Assert.Equal(5, Target<TransactionHistory>().Count);
        Assert.Equal(5, Target<TransactionExtraService>().Count);
    }

    [Fact]
    public async Task MigrateAsync_OnlyActiveAccounts_RemovesAnInactiveAccountAndKeepsItsHistoryWithoutIt()
    {
        using (var context = _databases.CreateAccessContext())
        {
            // Transaction 5, manual accounting entry 5 and a new advert binding are pointed at
            // account 2, the one expected to be left out when only active accounts are migrated.
            context.Set<Access.TransactionHistories.TransactionHistory>().Single(e => e.Id == 5).Account1Id = 2;
            context.Set<Access.ManuallyAccountingHistories.ManuallyAccountingHistory>().Single(e => e.Id == 5).Account1Id = 2;
            context.Add(new Access.AccountAdvertBindings.AccountAdvertBinding { Id = 2, AccountId = 2, AdvertId = 1 });
            context.SaveChanges();
        }

        await MigrateAsync(onlyActiveAccounts: true);

        // Only account 1 is copied, yet all five transactions still arrive.
        Assert.Equal([1L], Target<AccountInformation>().Select(e => e.Id));
        var transactions = Target<TransactionHistory>();
        Assert.Equal(5, transactions.Count);
        // The rows that referred to account 2 are kept, with that link set to null.
        Assert.Null(transactions.Single(e => e.Id == 5).Account1Id);
        Assert.Null(Target<ManuallyAccountingHistory>().Single(e => e.Id == 5).Account1Id);
        Assert.Null(Target<AccountAdvertBinding>().Single(e => e.Id == 2).AccountId);
    }

    [Fact]
    public async Task MigrateUserSettingsAsync_CopiesTheSourceOverTheTargetOrReportsItsAbsence()
    {
        using var services = _databases.BuildProgramServices();
        services.GetRequiredService<IEventAggregator>().GetEvent<MigrationStepCompletedEvent>().Subscribe(_steps.Add);
        var files = services.GetRequiredService<IUserSettingsFileProvider>();
        var migration = services.GetRequiredService<IMigrationService>();

        // Writes a source settings file into the test folder and points the provider at it before
        // migrating.
        var source = Path.Combine(_databases.Folder, "old.config");
        File.WriteAllText(source, "<configuration>old</configuration>");
        files.UpdateSourceUserSettingsFile(source);
        await migration.MigrateUserSettingsAsync();

        // The target file then holds exactly the source text.
        Assert.Equal("<configuration>old</configuration>", File.ReadAllText(files.GetTargetUserSettingsFile()));
        Assert.False(_steps.Single().HasError);

        // A source that does not exist makes the next run publish a failed user-settings step,
        // which carries its Polish error message, rather than throw.
        files.UpdateSourceUserSettingsFile(Path.Combine(_databases.Folder, "missing.config"));
        await migration.MigrateUserSettingsAsync();

        Assert.True(_steps.Last().IsUserSettingStep);
        Assert.Equal("Migracja ustawień użytkownika nie powiodła się.", _steps.Last().ErrorMessage);
    }
}
