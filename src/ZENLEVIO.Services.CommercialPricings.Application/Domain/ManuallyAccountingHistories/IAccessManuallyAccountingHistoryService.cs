/*
 * Access-specific manually-accounting-history service that adds date-bounded overloads on top of
 * the base interface. Both bounds are nullable, and GetAllAsync pairs them with a QueryDescriptor
 * to return a paged result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain.ManuallyAccountingHistories;

public interface IAccessManuallyAccountingHistoryService : IManuallyAccountingHistoryService
{
	Task<int> CountAsync(DateTime? startDate, DateTime? endDate,
		CancellationToken cancellationToken = default);
	
	Task<IPagedResult<ManuallyAccountingHistory>> GetAllAsync(QueryDescriptor query, DateTime? startDate, DateTime? endDate
		, CancellationToken cancellationToken = default);
}
