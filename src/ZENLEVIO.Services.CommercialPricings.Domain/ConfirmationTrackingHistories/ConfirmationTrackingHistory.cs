/*
 * One state change of a package at a timestamp. NewState is a required ConfirmationState id and
 * PrevState an optional one, so an entry may have no previous state. ConfirmationInformations are
 * the confirmations whose CurrentTrackingStateId names this entry.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories;

public class ConfirmationTrackingHistory : EntityBase
{
    public long Id { get; set; }
    public long PackageId { get; set; }
    public long NewState { get; set; }
    public long? PrevState { get; set; }
    public DateTime TrackingTimestamp { get; set; }

    public ConfirmationState NewStateNavigation { get; set; } = null!;
    public ConfirmationState? PrevStateNavigation { get; set; }
    public ICollection<ConfirmationInformation> ConfirmationInformations { get; set; } = new List<ConfirmationInformation>();
}
