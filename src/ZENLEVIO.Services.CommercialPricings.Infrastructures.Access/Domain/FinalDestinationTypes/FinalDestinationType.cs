/*
 * Adds a transaction history navigation to the domain final destination type, initialised empty so
 * new instances never hold null.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.FinalDestinationTypes;

public class FinalDestinationType : ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes.FinalDestinationType
{
	public ICollection<TransactionHistory> TransactionHistories { get; set; } = new List<TransactionHistory>();
}
