/*
 * Contract for reading transaction history: a total count and a paged list shaped by a query
 * descriptor.
 */
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
public interface ITransactionHistoryService
{
    Task<int> CountAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// The query descriptor controls which rows and which page are returned.
    /// </summary>
    Task<IPagedResult<TransactionHistory>> GetAllAsync(QueryDescriptor query, CancellationToken cancellationToken = default);
}
