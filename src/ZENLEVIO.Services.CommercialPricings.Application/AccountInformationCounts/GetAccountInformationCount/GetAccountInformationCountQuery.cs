/*
 * Request for the account-information count; ContextType is fixed at construction by the private
 * setter and tells the handler which store to count, Sqlite or Access.
 */
using ZENLEVIO.Services.CommercialPricings.Application.Configuration.Queries;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.AccountInformationCounts.GetAccountInformationCount;

public class GetAccountInformationCountQuery : IQuery<GetAccountInformationCountResponse>
{
	public DbContextType ContextType { get; private set; }

	public GetAccountInformationCountQuery(DbContextType contextType)
	{
		ContextType = contextType;
	}
}
