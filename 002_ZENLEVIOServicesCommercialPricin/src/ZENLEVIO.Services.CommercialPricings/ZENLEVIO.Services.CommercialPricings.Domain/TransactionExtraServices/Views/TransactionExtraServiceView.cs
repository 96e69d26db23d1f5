using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices.Views;
public class TransactionExtraServiceView : EntityBase
{
}
