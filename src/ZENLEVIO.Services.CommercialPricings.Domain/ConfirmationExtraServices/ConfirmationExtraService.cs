/*
 * Records one extra service attached to a confirmation, holding both foreign keys, the charge for
 * that service and navigations to the confirmation and service.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;

public class ConfirmationExtraService : EntityBase
{
    public long ConfirmationId { get; set; }
    public long ServiceId { get; set; }
    /// <summary>
    /// Charge is a whole-number long, so any fractional unit has to be scaled before it is stored.
    /// </summary>
    public virtual long Charge { get; set; }

    public ConfirmationInformation Confirmation { get; set; } = null!;
    public ExtraService Service { get; set; } = null!;
}
