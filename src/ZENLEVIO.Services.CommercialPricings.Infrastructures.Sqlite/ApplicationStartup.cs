/*
 * Registers the SQLite data layer in the dependency-injection container through two chainable
 * extension methods. AddSqliteInfrastructure sets up the EF Core context factory and the scoped
 * data-source provider and unit of work. AddSqliteServices adds MediatR handlers and the two
 * domain services.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite;

public static class ApplicationStartup
{
    public static IServiceCollection AddSqliteInfrastructure(this IServiceCollection services, string connectionString)
    {
        // The factory is a singleton, so one options setup is built and shared app-wide, while the
        // provider and unit of work registered after it live per scope.
        return services.AddDbContextFactory<SqliteDbContext>(optionsBuilder =>
            {
                optionsBuilder
                    .UseSqlite(
                        connectionString,
                        null
                    )
                    .EnableSensitiveDataLogging();
                
                // With no tracking by default, queried entities are not watched, so edits to them
                // are saved only if they are attached or updated explicitly.
                optionsBuilder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
            }, ServiceLifetime.Singleton)
            .AddScoped<ISqliteDataSourceProvider, SqliteDataSourceProvider>()
            .AddScoped<ISqliteUnitOfWork, SqliteUnitOfWork>();
    }

    public static IServiceCollection AddSqliteServices(this IServiceCollection services)
    {
        // Scans the assembly that holds this class, so handlers defined here are found without
        // listing them.
        services.AddMediatR(configuration => { configuration.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly()); }
        );

        services.AddScoped<ISqliteTransactionHistoryService, TransactionHistoryService>();
        services.AddScoped<ISqliteAccountInformationService, AccountInformationService>();

        return services;
    }
}
