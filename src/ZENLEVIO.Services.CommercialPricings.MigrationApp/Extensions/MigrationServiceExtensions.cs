/*
 * Registers the data-access services the migration needs in one call. SQLite services and SQLite
 * migration infrastructure are both bound to the "Sqlite" connection string, and Access services
 * to the "Access" one, all read from configuration. The same collection is returned so calls can
 * be chained.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Extensions
{
    public static class MigrationServiceExtensions
    {
        public static IServiceCollection EnsureInitializeMigrationDependencies(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddSqliteServices();
            services.AddSqliteInfrastructure(configuration.GetConnectionString("Sqlite"));
            services.AddSqliteMigrationServices();
            services.AddSqliteMigrationInfrastructure(configuration.GetConnectionString("Sqlite"));
            services.AddAccessServices();
            services.AddAccessInfrastructure(configuration.GetConnectionString("Access"));

            return services;
        }
    }
}
