/*
 * Two empty interfaces give the SQLite and the Access account information services separate types.
 * A consumer can then ask for either one by type, although both share IAccountInformationService.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;

public interface ISqliteAccountInformationService : IAccountInformationService
{
}

public interface IAccessAccountInformationService : IAccountInformationService
{
}
