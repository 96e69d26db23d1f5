/*
 * A named charge type. Each AccountInformation points to one through ChargeTypeId, and this
 * collection is the inverse of that link.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;

public class ChargeType : EntityBase
{
    public virtual long Id { get; set; }
    public string? Name { get; set; }

    public virtual ICollection<AccountInformation> AccountInformations { get; set; } = new List<AccountInformation>();
}
