/*
 * Request for a transaction-history count from the Sqlite or Access store named by ContextType.
 * The descriptor argument is optional and defaults to null. ContextType and Descriptor are fixed
 * at construction, while the nullable StartDate and EndDate are publicly settable afterwards.
 */
using System;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistoryCounts.GetTransactionHistoryCount;

public class GetTransactionHistoryCountQuery : IQuery<GetTransactionHistoryCountResponse>
{
	public QueryDescriptor Descriptor { get; private set; }

	public DbContextType ContextType { get; private set; }

	public DateTime? StartDate { get; set; }

	public DateTime? EndDate { get; set; }

	public GetTransactionHistoryCountQuery(DbContextType contextType, QueryDescriptor queryDescriptor = null)
	{
		ContextType = contextType;
		Descriptor = queryDescriptor;
	}
}
