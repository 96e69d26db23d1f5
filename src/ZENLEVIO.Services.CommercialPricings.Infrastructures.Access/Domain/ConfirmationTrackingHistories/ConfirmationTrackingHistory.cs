/*
 * Extends the domain confirmation tracking history with Entity Framework navigations to its new
 * and previous confirmation states and its related confirmation informations.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationStates;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationTrackingHistories;

public class ConfirmationTrackingHistory : ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories.ConfirmationTrackingHistory
{
	public ConfirmationState NewStateNavigation { get; set; }

	public ConfirmationState PrevStateNavigation { get; set; }

	/// <summary>
	/// Not initialised here, so it stays null until set.
	/// </summary>
	public ICollection<ConfirmationInformation> ConfirmationInformations { get; set; }
}
