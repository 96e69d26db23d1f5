/*
 * Fetches a date-bounded page of transaction histories and succeeds only for the Access store. The
 * Sqlite branch throws NotSupportedException, which the surrounding catch turns into a response
 * whose Error is that exception's message. For Access, the descriptor and the query's nullable
 * StartDate and EndDate go to the date-aware GetAllAsync overload, and its IPagedResult is copied
 * into a concrete PagedResult for the response.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.TransactionHistories;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories.GetTransactionHistoriesByDateRange;

internal class
	GetTransactionHistoriesByDateRangeQueryHandler : IQueryHandler<GetTransactionHistoriesByDateRangeQuery,
		GetTransactionHistoriesResponse>
{
	private readonly ISqliteTransactionHistoryService _sqliteTransactionHistoryService;
	private readonly IAccessTransactionHistoryService _accessTransactionHistoryService;

	public GetTransactionHistoriesByDateRangeQueryHandler(
		ISqliteTransactionHistoryService sqliteTransactionHistoryService,
		IAccessTransactionHistoryService accessTransactionHistoryService)
	{
		_sqliteTransactionHistoryService = sqliteTransactionHistoryService;
		_accessTransactionHistoryService = accessTransactionHistoryService;
	}

	public async Task<GetTransactionHistoriesResponse> Handle(GetTransactionHistoriesByDateRangeQuery query,
		CancellationToken cancellationToken)
	{
		try
		{
			IPagedResult<TransactionHistory> result = null;

			switch (query.ContextType)
			{
				case DbContextType.Sqlite:
					// Because this throw sits inside the try, it reaches the caller only as Error
					// text: a Sqlite request returns HasError true and Error "Sqlite
					// TransactionHistoriesByDateRange".
					throw new NotSupportedException("Sqlite TransactionHistoriesByDateRange");
				case DbContextType.Access:
					result = await _accessTransactionHistoryService.GetAllAsync(query.Descriptor, query.StartDate,
						query.EndDate, cancellationToken);
					break;
			}

			return new GetTransactionHistoriesResponse
			{
				ResultingValue = new PagedResult<TransactionHistory>
				{
					Results = result.Results,
					Count = result.Count,
					Pages = result.Pages
				}
			};
		}
		catch (Exception ex)
		{
			return new GetTransactionHistoriesResponse
			{
				Error = ex.Message
			};
		}
	}
}
