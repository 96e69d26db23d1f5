using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;

public class ConfirmationExtraService : EntityBase
{
}
