/*
 * Puts the SQLite context behind the unit-of-work interfaces; CommitAsync writes all of the
 * context's pending changes in one SaveChangesAsync call and returns the number of state entries
 * written.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Domain;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain;

public class SqliteUnitOfWork : ISqliteUnitOfWork, IUnitOfWork<int>
{
    private readonly SqliteDbContext _context;

    public SqliteUnitOfWork(SqliteDbContext context)
    {
        _context = context;
    }

    public async Task<int> CommitAsync(CancellationToken cancellationToken = default)
    {
        return await _context.SaveChangesAsync(cancellationToken);
    }
}
