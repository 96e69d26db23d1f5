using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices.Views;

public class ConfirmationExtraServiceView : EntityBase
{

}
