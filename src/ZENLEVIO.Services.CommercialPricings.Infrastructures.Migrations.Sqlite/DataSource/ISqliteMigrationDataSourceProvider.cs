/*
 * Extends the data source provider contract with a check that the configured database is really a
 * SQLite file.
 */
using ZENLEVIO.Services.CommercialPricings.Application.DataSource;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.DataSource;

public interface ISqliteMigrationDataSourceProvider : IDataSourceProvider
{
    bool IsSqlite();
}
