/*
 * Starts the WPF migration tool. It reads appsettings.json from the application folder and builds
 * one service provider holding logging, the migration options section, Prism's event aggregator
 * and dialog service, the real and mock migration services, the user settings file provider and
 * the migration dependencies, then opens the main window. View models requested by views are
 * created from the same provider, so they share its singletons with MigrationService. The provider
 * lives until the application exits and is disposed then.
 */
using System.Windows;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Extensions;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Services.Options;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp;

public partial class App : System.Windows.Application
{
    /// <summary>
    /// Stays null until OnStartup builds it; OnExit checks for that.
    /// </summary>
    private ServiceProvider _services;

    /// <summary>
    /// Delegates to the FindVisualChild extension on the main window, so it is usable only once
    /// OnStartup has set MainWindow.
    /// </summary>
    public static T FindVisualChild<T>(string name) => Current.MainWindow.FindVisualChild<T>(name);

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        // AddJsonFile without optional: true makes Build throw when appsettings.json is missing
        // from AppContext.BaseDirectory.
        var configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json")
            .Build();

        // One root provider: each context and provider is one instance, shared by the view models and MigrationService.
        _services = new ServiceCollection()
            .AddLogging(logging => logging.AddConsole())
            .AddSingleton<IConfiguration>(configuration)
            .Configure<MigrationServiceOptions>(configuration.GetSection(MigrationServiceOptions.SECTION_PATH))
            .AddSingleton<IEventAggregator, EventAggregator>()
            .AddSingleton<IDialogService>(new DialogService()
                .RegisterDialog<DatabaseMigrationDialogView, DatabaseMigrationDialogViewModel>(nameof(DatabaseMigrationDialogView)))
            .AddSingleton<IMigrationService, MigrationService>()
            .AddSingleton<IMockMigrationService, MockMigrationService>()
            .AddSingleton<IUserSettingsFileProvider, UserSettingsFileProvider>()
            .EnsureInitializeMigrationDependencies(configuration)
            .BuildServiceProvider();

        // This must run before any view is created. GetServiceOrCreateInstance returns a
        // registered service, or else constructs the type with its constructor arguments taken
        // from _services.
        ViewModelLocationProvider.SetDefaultViewModelFactory(type => ActivatorUtilities.GetServiceOrCreateInstance(_services, type));

        // CreateInstance always constructs a new MainWindowViewModel and resolves its constructor
        // parameters from _services.
        MainWindow = new MainWindow { DataContext = ActivatorUtilities.CreateInstance<MainWindowViewModel>(_services) };
        MainWindow.Show();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        // Disposing the root provider disposes the disposable singletons it created; the
        // null-conditional covers an exit before the provider was built.
        _services?.Dispose();
        base.OnExit(e);
    }
}
