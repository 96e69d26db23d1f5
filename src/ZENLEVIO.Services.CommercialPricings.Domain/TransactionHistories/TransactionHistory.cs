/*
 * One posted transaction. It records up to three accounts, the postage split into base rate, extra
 * services, handling and account charges with the total postage, ascending and descending register
 * values, and the piece count. It also keeps mailing and transaction times, weight and dimensions,
 * carrier, rate category and the user name. Destination country and final destination type are
 * required by id, while each account id is optional. IsVoid marks a voided transaction without
 * removing the row.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;

public class TransactionHistory : EntityBase
{
    public virtual long Id { get; set; }
    public string? ProductDisplayName { get; set; }
    /// <summary>
    /// Account1Id is nullable even though Account1 is declared non-null. The migration tests expect
    /// it to become null when its account is left out as inactive.
    /// </summary>
    public long? Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    /// <summary>
    /// Money and register values are longs. In the tests an Access value arrives as two 32-bit
    /// halves joined into one: high 1 and low 5 give (1L &lt;&lt; 32) + 5 = 4294967301.
    /// </summary>
    public virtual long BaseRate { get; set; }
    public virtual long TotalExtraServices { get; set; }
    public virtual long HandlingCharge { get; set; }
    public virtual long TotalAccountCharge { get; set; }
    public virtual long TotalPostage { get; set; }
    public string? ReferenceId { get; set; }
    public string? Notes { get; set; }
    public string? MeterId { get; set; }
    public virtual long AscendingReg { get; set; }
    public int PieceCount { get; set; }
    public bool IsVoid { get; set; }
    public DateTime MailingDate { get; set; }
    public DateTime TransactionTimestamp { get; set; }
    public int Weight { get; set; }
    public int Length { get; set; }
    public int Width { get; set; }
    public int Thickness { get; set; }
    public long FinalDestinationTypeId { get; set; }
    public long DestinationCountryId { get; set; }
    public virtual long DescendingReg { get; set; }
    public short Carrier { get; set; }
    public short ExtraServiceCount { get; set; }
    /// <summary>
    /// These two flags pair with HandlingCharge and TotalAccountCharge, as ChargeIsRebate pairs
    /// with Charge on AccountInformation.
    /// </summary>
    public bool AccountChargeIsRebate { get; set; }
    public bool HandlingChargeIsRebate { get; set; }
    public int RateCategory { get; set; }
    public string? UserName { get; set; }

    public virtual AccountInformation Account1 { get; set; } = null!;
    public virtual AccountInformation? Account2 { get; set; }
    public virtual AccountInformation? Account3 { get; set; }
    public virtual DestinationCountry DestinationCountry { get; set; } = null!;
    public virtual FinalDestinationType FinalDestinationType { get; set; } = null!;
    public virtual ICollection<TransactionExtraService> TransactionExtraServices { get; set; } = new List<TransactionExtraService>();
}
