/*
 * An empty interface gives the SQLite transaction history service its own type over
 * ITransactionHistoryService.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;

public interface ISqliteTransactionHistoryService : ITransactionHistoryService
{
}
