/*
 * Builds the files and services that the tests run against, inside one temporary folder.
 * BuildProgramServices turns an in-memory copy of Settings into configuration and registers the
 * program's services on it, so the connection strings point at target.db and source.accdb in that
 * folder. CreateAccess and CreateSqlite make those files and their tables, each through its own
 * DbContext, and CreateAccess also inserts fixed rows. Dispose releases pooled SQLite connections
 * before it deletes the folder.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Prism.Events;
using ZENLEVIO.Services.CommercialPricings.MigrationApp;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Extensions;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using Access = ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain;

namespace ZENLEVIO.Services.CommercialPricings.Tests;

/// <summary>A temporary folder with a stand-in Access file (source.accdb) and a SQLite target (target.db).</summary>
public sealed class TestDatabases : IDisposable
{
    /// <summary>
    /// This fixed date is for the first two transaction rows.
    /// </summary>
    public static readonly DateTime Old = new(2020, 1, 1);
    /// <summary>
    /// This date is computed from the clock once per test run, so it always stays ten days before
    /// the run.
    /// </summary>
    public static readonly DateTime Recent = DateTime.Now.AddDays(-10);

    /// <summary>
    /// CreateTempSubdirectory gives every instance a new, uniquely named folder.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("migration-tests").FullName;
    public string AccessPath => Path.Combine(Folder, "source.accdb");
    public string SqlitePath => Path.Combine(Folder, "target.db");

    /// <summary>
    /// The body is an expression, so each read returns a new dictionary, and one caller's changes
    /// never reach another container.
    /// </summary>
    public Dictionary<string, string?> Settings => new()
    {
        ["ConnectionStrings:Sqlite"] = "Data Source=" + SqlitePath,
        ["ConnectionStrings:Access"] = AccessPath,
        ["Query:PaginationOptions:TopDefault"] = "100",
        ["Migration:Options:ReadableAccessDbTransactionHistoryPageSize"] = "2",
        ["Migration:Options:UserSettingsFileOptions:ProductName"] = "Engineer",
        ["Migration:Options:UserSettingsFileOptions:ExecutableName"] = "Engineer.exe",
        ["Migration:Options:UserSettingsFileOptions:SourceExecutablePath"] = @"C:\Program Files\{productName}\{executableName}",
        ["Migration:Options:UserSettingsFileOptions:DestinationExecutablePath"] = @"C:\Program Files\{productName}\{executableName}",
        ["Migration:Options:UserSettingsFileOptions:SourceCompany"] = Path.Combine(Folder, "old"),
        ["Migration:Options:UserSettingsFileOptions:DestinationCompany"] = Path.Combine(Folder, "new"),
        ["Migration:Options:UserSettingsFileOptions:SourceVersion"] = "1.0.0.0",
        ["Migration:Options:UserSettingsFileOptions:DestinationVersion"] = "2.0.0.0",
        ["Migration:Options:UserSettingsFileOptions:FileName"] = "user.config",
    };

    /// <summary>The program's services as App registers them (but the WPF dialog service), one instance of each.</summary>
    public ServiceProvider BuildProgramServices(Action<IDictionary<string, string?>>? configure = null)
    {
        var settings = Settings;
        // The optional callback can add, change or remove keys before the configuration is frozen.
        configure?.Invoke(settings);
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        // Every registration here is a singleton, so one container hands out one shared instance
        // of each service. The remaining migration dependencies come from
        // EnsureInitializeMigrationDependencies, using the same configuration.
        return new ServiceCollection()
            .AddLogging()
            .AddSingleton<IConfiguration>(configuration)
            .Configure<MigrationServiceOptions>(configuration.GetSection(MigrationServiceOptions.SECTION_PATH))
            .AddSingleton<IEventAggregator, EventAggregator>()
            .AddSingleton<IMigrationService, MigrationService>()
            .AddSingleton<IMockMigrationService, MockMigrationService>()
            .AddSingleton<IUserSettingsFileProvider, UserSettingsFileProvider>()
            .EnsureInitializeMigrationDependencies(configuration)
            .BuildServiceProvider();
    }

    public AccessDbContext CreateAccessContext()
        => new((DbContextOptions<AccessDbContext>)new DbContextOptionsBuilder<AccessDbContext>().UseJetOleDb(AccessPath).Options);

    public SqliteDbContext CreateSqliteContext()
        => new(new DbContextOptionsBuilder<SqliteDbContext>().UseSqlite("Data Source=" + SqlitePath).Options);

    /// <summary>Creates the target's tables through SqliteDbContext.</summary>
    public void CreateSqlite(Action<SqliteDbContext>? seed = null)
    {
        using var context = CreateSqliteContext();
        // EnsureCreated builds the schema only when the database does not exist yet. Seed rows
        // added by the callback are then saved in one SaveChanges.
        context.Database.EnsureCreated();
        seed?.Invoke(context);
        context.SaveChanges();
    }

    /// <summary>Creates the Access tables and columns that the Access configurations name, and fills them.</summary>
    public void CreateAccess(int transactions = 5)
    {
        // The file is written empty first, which replaces any earlier source.accdb.
        File.WriteAllBytes(AccessPath, []);
        using var context = CreateAccessContext();
        // In the generated create script, " counter " column types are turned into " INTEGER "
        // before it runs. The explicit Ids given below then supply the key values.
        context.Database.ExecuteSqlRaw(context.Database.GenerateCreateScript().Replace(" counter ", " INTEGER "));

        context.Add(new Access.ChargeTypes.ChargeType { Id = 1, Name = "Flat" });
        context.Add(new Access.DestinationCountries.DestinationCountry { Id = 1, Name = "Polska" });
        context.Add(new Access.FinalDestinationTypes.FinalDestinationType { Id = 1, Name = "Krajowy" });
        context.Add(new Access.ExtraServices.ExtraService { Id = 1, Name = "Polecony", ServiceCode = "R" });
        context.Add(new Access.ConfirmationStates.ConfirmationState { Id = 1, Code = "NEW", Name = "Nowy" });
        // Only account 1 is active and carries charges, and it is the one that every history row
        // and the advert binding refer to.
        context.Add(new Access.AccountInformations.AccountInformation { Id = 1, Name = "Active", Active = true, ChargeTypeId = 1, ChargeLow = 5, ChargeHigh = 1 });
        context.Add(new Access.AccountInformations.AccountInformation { Id = 2, Name = "Inactive", Active = false, ChargeTypeId = 1 });
        context.Add(new Access.Adverts.Advert { Id = 1, Description = "Logo", Data = [1, 2] });
        context.Add(new Access.AccountAdvertBindings.AccountAdvertBinding { Id = 1, AccountId = 1, AdvertId = 1 });
        for (var id = 1; id <= transactions; id++)
        {
            // With the default of 5, ids 1 and 2 get the 2020 date and ids 3 to 5 the recent one.
            var timestamp = id <= 2 ? Old : Recent;
            context.Add(new Access.TransactionHistories.TransactionHistory
            {
                Id = id, Account1Id = 1, DestinationCountryId = 1, FinalDestinationTypeId = 1, TransactionTimestamp = timestamp, MailingDate = timestamp,
                BaseRateLow = (uint)id, BaseRateHigh = 1, TotalPostageLow = 7, DescendingRegHigh = 2
            });
            // Each transaction gets one extra-service row and one manual accounting row with the
            // same id.
            context.Add(new Access.TransactionExtraServices.TransactionExtraService { TransactionId = id, ServiceId = 1, ChargeLow = 3, ChargeHigh = 1, ItemValueHigh = 1 });
            context.Add(new Access.ManuallyAccountingHistories.ManuallyAccountingHistory { Id = id, Account1Id = 1, AccountingTimestamp = timestamp, TotalAmountLow = 9, TotalAmountHigh = 1 });
        }
        context.SaveChanges();
    }

    public void Dispose()
    {
        // Pooled SQLite connections can keep target.db open, and clearing them first lets the
        // recursive delete remove the file.
        SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, true);
    }
}
