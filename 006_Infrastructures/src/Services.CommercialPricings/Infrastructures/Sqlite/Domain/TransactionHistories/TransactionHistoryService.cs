using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Database;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionHistories;

public partial class TransactionHistoryService : ISqliteTransactionHistoryService, ITransactionHistoryService
{
    private readonly SqliteDbContext _context;

    public TransactionHistoryService(SqliteDbContext sqliteContext)
    {
        _context = sqliteContext;
    }

    public async Task<int> CountAsync(CancellationToken cancellationToken = default)
    {
        return await Task.Factory.StartNew(() =>
        {
            return _context.GetEntities<TransactionHistory>().Count();
        });
    }
}
