/*
 * Flat read shape of a transaction's extra service, adding the service name and code to keys,
 * charge and item value.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices.Views;
public class TransactionExtraServiceView : EntityBase
{
    public long TransactionId { get; set; }
    public long ServiceId { get; set; }
    public string? Name { get; set; }
    public string? ServiceCode { get; set; }
    public long Charge { get; set; }
    public long? ItemValue { get; set; }
}
