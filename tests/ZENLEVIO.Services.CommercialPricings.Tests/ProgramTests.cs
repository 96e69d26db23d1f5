/*
 * Exercises the migration program's services against real files in a temporary folder. Each test
 * builds a service provider through TestDatabases.BuildProgramServices, resolves a provider or
 * service from it and checks what it answers. The Access and SQLite data source providers are
 * checked against connection strings, the user settings file provider against the folders it finds
 * and creates, the localized strings by key, and the mock migration service through the events it
 * publishes. TestDatabases owns the folder, and Dispose removes it once a test ends.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prism.Events;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Resources;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;

namespace ZENLEVIO.Services.CommercialPricings.Tests;

public class ProgramTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so each test gets its own folder
    /// and files.
    /// </summary>
    private readonly TestDatabases _databases = new();

    public void Dispose() => _databases.Dispose();

    [Fact]
    public void AccessDataSource_OpensAnExistingStandInFileAsJetAndSharesItsContext()
    {
        // Zero transactions still creates every table and the lookup rows, so the file is a
        // complete database that only lacks history rows.
        _databases.CreateAccess(transactions: 0);
        using var services = _databases.BuildProgramServices();
        var provider = services.GetRequiredService<IAccessDataSourceProvider>();

        // The Access provider takes a bare file path, not a "Data Source=" string.
        provider.SetConnectionString(_databases.AccessPath);
        Assert.True(provider.CanConnect());
        Assert.True(provider.IsJet());
        // The context resolved from the same container must report the path just set, so the
        // provider and the AccessDbContext share one connection string.
        Assert.Contains(_databases.AccessPath, services.GetRequiredService<AccessDbContext>().Database.GetConnectionString());

        var sqliteFile = Path.Combine(_databases.Folder, "copy.db");
        // The copy has identical bytes, so the false IsJet below shows the provider judges by the
        // path it was given rather than by the contents.
        File.Copy(_databases.AccessPath, sqliteFile);
        provider.SetConnectionString(sqliteFile);
        Assert.True(provider.CanConnect());
        Assert.False(provider.IsJet());

        provider.SetConnectionString(Path.Combine(_databases.Folder, "missing.accdb"));
        Assert.False(provider.CanConnect());
        // Checking a path that does not exist must not create the file as a side effect.
        Assert.False(File.Exists(Path.Combine(_databases.Folder, "missing.accdb")));
    }

    [Fact]
    public void SqliteDataSources_AcceptOnlyASqliteFileExtension()
    {
        using var services = _databases.BuildProgramServices();
        var migrationProvider = services.GetRequiredService<ISqliteMigrationDataSourceProvider>();
        var provider = services.GetRequiredService<ISqliteDataSourceProvider>();

        // The key is written as "Data Source =" with a space before the equals sign, and both
        // providers must still parse it.
        migrationProvider.SetConnectionString("Data Source =" + _databases.SqlitePath);
        provider.SetConnectionString("Data Source =" + _databases.SqlitePath);
        Assert.True(migrationProvider.CanConnect() && provider.CanConnect());
        Assert.True(migrationProvider.IsSqlite() && provider.IsSqlite());

        // An extra keyword after the path must not stop the file from being recognised as SQLite.
        migrationProvider.SetConnectionString("Data Source =" + _databases.SqlitePath + ";Cache=Shared");
        provider.SetConnectionString("Data Source =" + _databases.SqlitePath + ";Cache=Shared");
        Assert.True(migrationProvider.IsSqlite() && provider.IsSqlite());

        // Only the extension changes here: a .txt target is rejected whether or not the file
        // exists.
        migrationProvider.SetConnectionString("Data Source =" + Path.Combine(_databases.Folder, "target.txt"));
        Assert.False(migrationProvider.IsSqlite());
    }

    [Fact]
    public void UserSettingsFileProvider_FindsTheSourceByItsHashAndCreatesTheTarget()
    {
        using var first = _databases.BuildProgramServices();
        var target = first.GetRequiredService<IUserSettingsFileProvider>();

        // A fresh provider finds no source under the "old" company folder, but the target
        // user.config already exists and is empty.
        Assert.False(target.IsSourceFileExists());
        Assert.True(target.IsTargetFileExists());
        Assert.Equal(0, new FileInfo(target.GetTargetUserSettingsFile()).Length);

        // The target path ends in <hashed folder>/<version>/user.config, so two GetDirectoryName
        // calls reach the hashed folder name.
        var hashedFolder = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(target.GetTargetUserSettingsFile())))!;
        Assert.Matches("^Engineer.exe_Url_[a-z0-5]{32}$", hashedFolder);
        // Source and destination executable paths are configured identically, so the source folder
        // is expected under the same hashed name, below "old" and version 1.0.0.0.
        var source = Path.Combine(_databases.Folder, "old", hashedFolder, "1.0.0.0", "user.config");
        Directory.CreateDirectory(Path.GetDirectoryName(source)!);
        File.WriteAllText(source, "<configuration />");

        // A second container is built after the source file exists, so a new provider performs its
        // own lookup and finds it.
        using var second = _databases.BuildProgramServices();
        var provider = second.GetRequiredService<IUserSettingsFileProvider>();
        Assert.Equal(source, provider.GetSourceUserSettingsFile());
        Assert.True(provider.IsSourceFileExists());

        // Pointing the source at a path with no file makes the existence check false.
        provider.UpdateSourceUserSettingsFile(Path.Combine(_databases.Folder, "other.config"));
        Assert.False(provider.IsSourceFileExists());
    }

    [Fact]
    public void LocalizedStrings_FormatsThePolishTextOfAKey()
    {
        // The indexer takes a key and format arguments; the argument is placed into the message
        // text.
        Assert.Equal("Pobieranie pozycji z bazy danych dla TransactionHistory...", LocalizedStrings.Instance["MsgReadingEntities", "TransactionHistory"]);
        Assert.Equal("Migracja nie powiodła się.", LocalizedStrings.Instance["ErrMigrationFailed"]);
    }

    [Fact]
    public async Task MockMigrationService_PlaysTheStepsOfARun()
    {
        using var services = _databases.BuildProgramServices();
        var events = services.GetRequiredService<IEventAggregator>();
        var steps = new List<MigrationStepCompletedPayload>();
        var completed = 0;
        // Handlers are subscribed before the mock runs so that no published event is missed.
        events.GetEvent<MigrationStepCompletedEvent>().Subscribe(steps.Add);
        events.GetEvent<MigrationCompletedEvent>().Subscribe(_ => completed++);
        var progress = new List<MigrationProgressPayload>();
        events.GetEvent<MigrationProgressEvent>().Subscribe(progress.Add);

        var mock = services.GetRequiredService<IMockMigrationService>();
        await mock.MigrateUserSettingsAsync();
        await mock.MigrateAsync(null, false);

        // Exactly one user-settings step is expected, and it carries no error.
        Assert.True(steps.Single(step => step.IsUserSettingStep).HasError == false);
        Assert.Equal(["Transaction histories", "Destination countries", "Account informations"], steps.Where(step => !step.IsUserSettingStep).Select(step => step.Name));
        Assert.Equal("Account informations", steps.Single(step => step.HasError).Name);
        // Each of the two calls publishes one completion event.
        Assert.Equal(2, completed);
        var histories = progress.Where(p => p.Message == "Transaction histories").ToList();
        // The second transaction-history progress report shows 256 fewer than 13548 remaining, and
        // the last shows a percentage of 1 with none left.
        Assert.Equal(13548 - 256, histories[1].Remaining);
        Assert.Equal((1m, 0), (histories[^1].Percentage, histories[^1].Remaining));
    }
}
