/*
 * Count response: HasError is true only when Error holds non-whitespace text, so a null, empty or
 * blank message counts as success.
 */
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.AccountInformationCounts.GetAccountInformationCount;

public class GetAccountInformationCountResponse : IResponse<AccountInformationCountDto>
{
	public string Error { get; set; }
	public bool HasError => !string.IsNullOrWhiteSpace(Error);
	public AccountInformationCountDto ResultingValue { get; set; }
}
