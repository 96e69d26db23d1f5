/*
 * Extends the domain account-advert binding with navigations to the Access-side account and
 * advert. EF Core can then load both ends of the link.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.Adverts;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountAdvertBindings;

public class AccountAdvertBinding : ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings.AccountAdvertBinding
{
    public AccountInformation Account { get; set; } = null!;

    public Advert Advert { get; set; } = null!;
}
