/*
 * Access-specific transaction-history service adding a date-bounded count and paged fetch with
 * nullable bounds; the handlers' undated CountAsync and GetAllAsync calls resolve through the base
 * interface.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;

public interface IAccessTransactionHistoryService : ITransactionHistoryService
{
	Task<int> CountAsync(DateTime? startDate, DateTime? endDate,
		CancellationToken cancellationToken = default);
	
	Task<IPagedResult<TransactionHistory>> GetAllAsync(QueryDescriptor query, DateTime? startDate, DateTime? endDate
		, CancellationToken cancellationToken = default);
}
