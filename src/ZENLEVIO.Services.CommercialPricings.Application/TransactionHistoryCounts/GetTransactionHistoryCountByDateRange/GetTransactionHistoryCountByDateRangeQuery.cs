/*
 * Request for a transaction-history count within optional bounds: the constructor sets ContextType
 * once, and StartDate and EndDate are nullable, publicly settable, and null when left unassigned.
 */
using System;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts.GetTransactionHistoryCountByDateRange;

public class GetTransactionHistoryCountByDateRangeQuery : IQuery<GetTransactionHistoryCountResponse>
{
	public DbContextType ContextType { get; private set; }
	public DateTime? StartDate { get; set; }
	public DateTime? EndDate { get; set; }

	public GetTransactionHistoryCountByDateRangeQuery(DbContextType contextType)
	{
		ContextType = contextType;
	}
}
