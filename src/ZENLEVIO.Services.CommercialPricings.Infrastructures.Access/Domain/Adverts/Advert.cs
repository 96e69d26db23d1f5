/*
 * Adds to the domain Advert a navigation collection of AccountAdvertBinding rows for Entity
 * Framework, starting empty so a new instance never holds null.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountAdvertBindings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.Adverts;

public class Advert : global::ZENLEVIO.Services.CommercialPricings.Domain.Adverts.Advert
{
    public ICollection<AccountAdvertBinding> AccountAdvertBindings { get; set; } = new List<AccountAdvertBinding>();
}
