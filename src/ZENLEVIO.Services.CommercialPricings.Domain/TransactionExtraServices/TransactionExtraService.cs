/*
 * Records one extra service on a transaction, with the charge, an optional item value and
 * navigations to the transaction and service.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;

public class TransactionExtraService : EntityBase
{
    public long TransactionId { get; set; }
    public long ServiceId { get; set; }
    public virtual long Charge { get; set; }
    /// <summary>
    /// ItemValue is nullable because not every extra service carries a declared value.
    /// </summary>
    public virtual long? ItemValue { get; set; }

    public virtual TransactionHistory Transaction { get; set; } = null!;
    public virtual ExtraService Service { get; set; } = null!;
}
