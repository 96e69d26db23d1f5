/*
 * Reads transaction-history rows from the SQLite context one page at a time. GetAllAsync fetches a
 * page ordered by Id and, when asked, calls CountAsync for the table total and derives the page
 * count from it.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionHistories;

public partial class TransactionHistoryService : ISqliteTransactionHistoryService, ITransactionHistoryService
{
    private readonly SqliteDbContext _context;
    private readonly QueryDescriptorOptions _queryOptions;

    public TransactionHistoryService(SqliteDbContext sqliteContext, IConfiguration configuration)
    {
        _context = sqliteContext;
        _queryOptions = new QueryDescriptorOptions(configuration);
    }

    public async Task<int> CountAsync(CancellationToken cancellationToken = default)
    {
        return await Task.Factory.StartNew(() =>
        {
            return _context.GetEntities<TransactionHistory>().Count();
        });
    }

    public async Task<IPagedResult<TransactionHistory>> GetAllAsync(QueryDescriptor query, CancellationToken cancellationToken = default)
    {
        // Without a Take, the configured default page size applies, and the same value drives the
        // page math below.
        var top = query.Take ?? _queryOptions.TopDefault;
        // Ordering by Id keeps Skip/Take pages consistent between calls.
        var pagedResult = new PagedResult<TransactionHistory>
        {
            Results = await _context.GetEntities<TransactionHistory>()
                .OrderBy(x => x.Id)
                .Skip(query.Skip ?? 0)
                .Take(top)
                .ToListAsync(cancellationToken)
        };

        if (query.Count)
        {
            // Awaited only after the page query finishes, since one context must not run two
            // queries at once; it counts the whole table, not this page.
            pagedResult.Count = await CountAsync(cancellationToken);
            pagedResult.Pages = pagedResult.Count / top;
            // Rounds up: 45 rows with a page size of 20 gives 45 / 20 = 2, remainder 5, so 3
            // pages.
            if (pagedResult.Count % top != 0)
                pagedResult.Pages++;
        }

        return pagedResult;
    }
}
