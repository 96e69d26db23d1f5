/*
 * Flat read shape of a confirmation's extra service: the two keys, the charge, and the service
 * name and code carried alongside so no join is needed.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices.Views;

public class ConfirmationExtraServiceView : EntityBase
{
    public long ConfirmationId { get; set; }
    public long ServiceId { get; set; }
    public string? Name { get; set; }
    public string? ServiceCode { get; set; }
    public long Charge { get; set; }
}
