/*
 * Contract for reading manual accounting history: a total count and a paged list driven by a query
 * descriptor.
 */
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;

public interface IManuallyAccountingHistoryService
{
    Task<int> CountAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Filtering, sorting and paging all come from the QueryDescriptor; the page and its metadata
    /// come back as IPagedResult.
    /// </summary>
    Task<IPagedResult<ManuallyAccountingHistory>> GetAllAsync(QueryDescriptor query, CancellationToken cancellationToken = default);
}
