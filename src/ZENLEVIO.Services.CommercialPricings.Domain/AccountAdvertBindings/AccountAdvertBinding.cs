/*
 * Links an account to an advert through their two keys, with navigation properties for both sides;
 * the account key may be null while the advert key is required.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;

public class AccountAdvertBinding : EntityBase
{
    public virtual long Id { get; set; }
    public long? AccountId { get; set; }
    public long AdvertId { get; set; }

    /// <summary>
    /// The null-forgiving initialisers only silence nullable warnings; both properties are null
    /// until something assigns them.
    /// </summary>
    public virtual AccountInformation Account { get; set; } = null!;
    public virtual Advert Advert { get; set; } = null!;
}
