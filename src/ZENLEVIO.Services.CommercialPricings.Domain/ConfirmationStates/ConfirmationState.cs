/*
 * A tracking state with a code, a name, and the names of a recipient and a postal office.
 * ConfirmationTrackingHistory refers to a state in two roles, new and previous, so there is one
 * inverse collection for each role.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;

public class ConfirmationState : EntityBase
{
    public virtual long Id { get; set; }
    public string? Code { get; set; }
    public string? Name { get; set; }
    public string? ReceipientName { get; set; }
    public string? PostalOfficeName { get; set; }

    public virtual ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryNewStateNavigations { get; set; } = new List<ConfirmationTrackingHistory>();
    public virtual ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryPrevStateNavigations { get; set; } = new List<ConfirmationTrackingHistory>();
}
