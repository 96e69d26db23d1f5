/*
 * Request for a page of transaction histories between optional dates. ContextType and Descriptor
 * are fixed by the constructor, while StartDate and EndDate have public setters and are assigned
 * after construction. Left unset, they stay null and reach the store as null.
 */
using System;
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories.GetTransactionHistoriesByDateRange;

public class GetTransactionHistoriesByDateRangeQuery : IQuery<GetTransactionHistoriesResponse>
{
	public QueryDescriptor Descriptor { get; private set; }

	public DbContextType ContextType { get; private set; }

	public DateTime? StartDate { get; set; }

	public DateTime? EndDate { get; set; }

	public GetTransactionHistoriesByDateRangeQuery(DbContextType contextType, QueryDescriptor queryDescriptor)
	{
		ContextType = contextType;
		Descriptor = queryDescriptor;
	}
}
