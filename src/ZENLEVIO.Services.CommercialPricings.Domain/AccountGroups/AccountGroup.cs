/*
 * A named account group with active and lost flags. It holds the accounts that belong to it and is
 * the other side of AccountInformation.Groups; its collection starts empty, never null.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.AccountGroups;

public class AccountGroup : EntityBase
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public bool Active { get; set; }
    public bool Lost { get; set; }

    public ICollection<AccountInformation> Information { get; set; } = new List<AccountInformation>();
}
