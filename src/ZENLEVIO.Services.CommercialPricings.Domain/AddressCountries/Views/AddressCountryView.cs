/*
 * Country view type that adds no members to the EntityBase it derives from.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.AddressCountries.Views;

public class AddressCountryView : EntityBase
{
}
