/*
 * One manual accounting entry: a total amount booked at a timestamp against up to three accounts,
 * with description, reference, notes, carrier and a void flag.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistory : EntityBase
{
    public virtual long Id { get; set; }
    public string? Description { get; set; }
    /// <summary>
    /// All three account keys are nullable here, yet the Account1 navigation is declared non-null,
    /// so a loaded entry is expected to have a first account.
    /// </summary>
    public long? Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    public string? ReferenceId { get; set; }
    public string? Notes { get; set; }
    public virtual long TotalAmount { get; set; }
    public DateTime AccountingTimestamp { get; set; }
    /// <summary>
    /// A void entry stays in the table; readers filter on IsVoid rather than relying on deletion.
    /// </summary>
    public bool IsVoid { get; set; }
    public short Carrier { get; set; }

    public virtual AccountInformation Account1 { get; set; } = null!;
    public virtual AccountInformation? Account2 { get; set; }
    public virtual AccountInformation? Account3 { get; set; }
}
