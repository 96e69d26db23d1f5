/*
 * Registers the SQLite migration infrastructure with the dependency-injection container through
 * two extension methods that callers chain on one IServiceCollection. The first adds a
 * singleton-lifetime factory for SqliteMigrationDbContext that uses SQLite with no-tracking
 * queries, plus scoped registrations for the data source provider and the unit of work. The second
 * scans this assembly for MediatR handlers.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Database;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite
{
    public static class ApplicationStartup
    {
        public static IServiceCollection AddSqliteMigrationInfrastructure(this IServiceCollection services,
            string connectionString)
        {
            _ = services.AddDbContextFactory<SqliteMigrationDbContext>(optionsBuilder =>
            {
                optionsBuilder.UseSqlite(connectionString)
                .EnableSensitiveDataLogging();

                // With NoTracking, queried entities are not watched by the change tracker, so
                // editing them and then calling SaveChanges writes nothing unless they are
                // attached or updated explicitly.
                optionsBuilder.UseQueryTrackingBehavior(Microsoft.EntityFrameworkCore.QueryTrackingBehavior.NoTracking);
            }, ServiceLifetime.Singleton)
            .AddScoped<ISqliteMigrationDataSourceProvider, SqliteMigrationDataSourceProvider>()
            .AddScoped<ISqliteMigrationUnitOfWork, SqliteMigrationUnitOfWork>();

            return services;
        }

        public static IServiceCollection AddSqliteMigrationServices(this IServiceCollection services)
        {
            // GetExecutingAssembly resolves to the assembly holding this code, so only handlers
            // declared in the migration assembly are registered.
            _ = services.AddMediatR(configuration => configuration.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly()));

            return services;
        }
    }
}
