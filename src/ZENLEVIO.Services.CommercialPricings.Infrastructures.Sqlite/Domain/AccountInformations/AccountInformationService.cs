/*
 * Reads account information from the SQLite context; this part of the partial class only counts
 * the rows.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.AccountInformations;

public partial class AccountInformationService : ISqliteAccountInformationService
{
    /// <summary>
    /// The same context instance serves every query made by this service.
    /// </summary>
    private readonly SqliteDbContext _context;

    public AccountInformationService(SqliteDbContext sqliteContext)
    {
        _context = sqliteContext;
    }

    /// <summary>
    /// Runs a COUNT over the whole AccountInformation table with no filter and returns 0 when the
    /// table is empty.
    /// </summary>
    public async Task<int> CountAsync(CancellationToken cancellationToken = default)
    {
        return await _context.GetEntities<AccountInformation>().CountAsync(cancellationToken);
    }
}
