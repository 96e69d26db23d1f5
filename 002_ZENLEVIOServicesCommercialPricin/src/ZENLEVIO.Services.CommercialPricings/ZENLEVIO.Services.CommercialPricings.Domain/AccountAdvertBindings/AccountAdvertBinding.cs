using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;

public class AccountAdvertBinding : EntityBase
{

}
