/*
 * Adds a transaction history navigation to the domain destination country, initialised empty so
 * new instances never hold null.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.DestinationCountries;

public class DestinationCountry : ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries.DestinationCountry
{
	public ICollection<TransactionHistory> TransactionHistories { get; set; } = new List<TransactionHistory>();
}
