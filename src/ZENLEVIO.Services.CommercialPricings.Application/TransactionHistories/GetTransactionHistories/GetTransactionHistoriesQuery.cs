/*
 * Request for a page of transaction histories: ContextType chooses the Sqlite or Access store, and
 * the QueryDescriptor is passed unchanged to that store's GetAllAsync. Both properties are
 * get-only and set once in the constructor.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;
using ZENLEVIO.Services.Common.Queries.Descriptors;

namespace ZENLEVIO.Services.CommercialPricings.Application.TransactionHistories.GetTransactionHistories;

public class GetTransactionHistoriesQuery : IQuery<GetTransactionHistoriesResponse>
{
	public QueryDescriptor Descriptor { get; }

	public DbContextType ContextType { get; }

	public GetTransactionHistoriesQuery(DbContextType contextType, QueryDescriptor queryDescriptor)
	{
		ContextType = contextType;
		Descriptor = queryDescriptor;
	}
}
