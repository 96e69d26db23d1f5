using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.Transactions.Views;
public class TransactionView : EntityBase
{
}
