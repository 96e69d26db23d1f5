using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.AccountInformations;

public partial class AccountInformationService : ISqliteAccountInformationService
{
}
