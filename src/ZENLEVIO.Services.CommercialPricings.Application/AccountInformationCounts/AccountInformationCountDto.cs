/*
 * Wraps the single integer count returned in the account-information count response.
 */
namespace ZENLEVIO.Services.CommercialPricings.Application.AccountInformationCounts;

public class AccountInformationCountDto
{
	public int Count { get; set; }
}
