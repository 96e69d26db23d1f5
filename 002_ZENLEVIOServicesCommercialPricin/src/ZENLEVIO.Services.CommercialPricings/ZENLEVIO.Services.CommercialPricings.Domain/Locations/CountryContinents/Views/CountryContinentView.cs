using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.CountryContinents.Views;

public class CountryContinentView : EntityBase
{

}
