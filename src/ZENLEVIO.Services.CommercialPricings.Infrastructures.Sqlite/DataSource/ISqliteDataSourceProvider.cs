/*
 * Extends the general data-source provider contract with a check that the configured store is a
 * SQLite file.
 */
using ZENLEVIO.Services.CommercialPricings.Application.DataSource;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.DataSource;

public interface ISqliteDataSourceProvider : IDataSourceProvider
{
    bool IsSqlite();
}
