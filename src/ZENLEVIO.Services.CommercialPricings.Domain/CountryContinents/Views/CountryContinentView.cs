/*
 * Country name paired with its continent, stored as an int code.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.CountryContinents.Views;

public class CountryContinentView : EntityBase
{
    public string? Name { get; set; }
    public string? CountryName { get; set; }
    /// <summary>
    /// Continent is a plain int, not an enum, so readers must map the number themselves.
    /// </summary>
    public int Continent { get; set; }
}
