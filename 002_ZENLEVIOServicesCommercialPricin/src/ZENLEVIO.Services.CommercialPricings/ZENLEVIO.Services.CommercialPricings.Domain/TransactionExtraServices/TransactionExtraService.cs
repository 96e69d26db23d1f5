using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;

public class TransactionExtraService : EntityBase
{

}
