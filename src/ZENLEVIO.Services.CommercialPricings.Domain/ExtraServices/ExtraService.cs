/*
 * A named extra service with a service code. Transactions and confirmations both book extra
 * services through join entities, so this class keeps the inverse collection of each.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;

public class ExtraService : EntityBase
{
    public virtual long Id { get; set; }
    public string? Name { get; set; }
    public string? ServiceCode { get; set; }

    public virtual ICollection<TransactionExtraService> TransactionExtraServices { get; set; } = new List<TransactionExtraService>();
    public virtual ICollection<ConfirmationExtraService> ConfirmationExtraServices { get; set; } = new List<ConfirmationExtraService>();
}
