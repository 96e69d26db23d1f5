using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountings.Views;
public class ManuallyAccountingView : EntityBase
{

}
