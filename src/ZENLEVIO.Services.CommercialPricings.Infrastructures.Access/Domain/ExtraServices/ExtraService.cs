/*
 * Extends the domain extra service with Entity Framework navigation collections to its
 * confirmation and transaction extra service links; neither is initialised, so both stay null
 * until set.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationExtraServices;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionExtraServices;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ExtraServices;

public class ExtraService : ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices.ExtraService
{
	public ICollection<ConfirmationExtraService> ConfirmationExtraServices { get; set; }

	public ICollection<TransactionExtraService> TransactionExtraServices { get; set; }
}
