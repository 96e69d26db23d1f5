/*
 * Counts transaction histories between the query's optional StartDate and EndDate and works only
 * against the Access store, whose date-aware CountAsync receives both nullable bounds unchanged. A
 * Sqlite request throws NotSupportedException inside the try, so, like any store failure, it comes
 * back as a response with Error set to the exception message and ResultingValue 0.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts.GetTransactionHistoryCountByDateRange;

public class
	GetTransactionHistoryCountByDateRangeQueryHandler : IQueryHandler<GetTransactionHistoryCountByDateRangeQuery,
		GetTransactionHistoryCountResponse>
{
	private readonly ISqliteTransactionHistoryService _sqliteTransactionHistoryService;
	private readonly IAccessTransactionHistoryService _accessTransactionHistoryService;

	public GetTransactionHistoryCountByDateRangeQueryHandler(
		ISqliteTransactionHistoryService sqliteTransactionHistoryService,
		IAccessTransactionHistoryService accessTransactionHistoryService)
	{
		_sqliteTransactionHistoryService = sqliteTransactionHistoryService;
		_accessTransactionHistoryService = accessTransactionHistoryService;
	}

	public async Task<GetTransactionHistoryCountResponse> Handle(GetTransactionHistoryCountByDateRangeQuery query,
		CancellationToken cancellationToken)
	{
		try
		{
			// Remains 0 when ContextType matches neither case, giving a zero count with no error.
			var count = 0;

			switch (query.ContextType)
			{
				case DbContextType.Sqlite:
					throw new NotSupportedException("Sqlite TransactionHistoryCountByDateRange");
				case DbContextType.Access:
					// Null bounds are passed through as null, and how an open bound is applied is
					// up to the Access service.
					count = await _accessTransactionHistoryService.CountAsync(query.StartDate, query.EndDate,
						cancellationToken);
					break;
			}

			return new GetTransactionHistoryCountResponse
			{
				ResultingValue = count
			};
		}
		catch (Exception ex)
		{
			return new GetTransactionHistoryCountResponse
			{
				Error = ex.Message
			};
		}
	}
}
