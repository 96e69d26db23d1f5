/*
 * Persisted variant of the transaction extra-service entity. Charge and the nullable ItemValue are
 * hidden from mapping, uint High/Low pairs are stored instead, and navigations to the service and
 * the transaction are added.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ExtraServices;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionExtraServices;

public class TransactionExtraService : Services.CommercialPricings.Domain.TransactionExtraServices.TransactionExtraService
{
    [NotMapped]
    public override long Charge { get => base.Charge; set => base.Charge = value; }
    public uint ChargeHigh { get; set; }
    public uint ChargeLow { get; set; }

    /// <summary>
    /// ItemValue may be null, so its High and Low parts are nullable too; like Charge, the override
    /// only forwards to the base.
    /// </summary>
    [NotMapped]
    public override long? ItemValue { get => base.ItemValue; set => base.ItemValue = value; }
    public uint? ItemValueHigh { get; set; }
    public uint? ItemValueLow { get; set; }
    public ExtraService? Service { get; set; }
    public TransactionHistory? Transaction { get; set; }
}
