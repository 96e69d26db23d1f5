using ZENLEVIO.Services.Common.Entities;


namespace ZENLEVIO.Services.CommercialPricings.Domain.Confirmations.Views;

public class ConfirmationView : EntityBase
{
    
}
