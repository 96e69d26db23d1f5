/*
 * A named final destination type. Each TransactionHistory names one through
 * FinalDestinationTypeId, and TransactionHistories is the inverse of that link.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;

public class FinalDestinationType : EntityBase
{
    public virtual long Id { get; set; }
    public string? Name { get; set; }

    public virtual ICollection<TransactionHistory> TransactionHistories { get; set; } = new List<TransactionHistory>();
}
