/*
 * Flat read shape of a manual accounting entry, repeating the history fields and adding each
 * account's name and number.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountings.Views;
public class ManuallyAccountingView : EntityBase
{
    /// <summary>
    /// AccN Name and Number describe the account whose key is AccountNId.
    /// </summary>
    public string? Acc1Name { get; set; }
    public string? Acc1Number { get; set; }
    public string? Acc2Name { get; set; }
    public string? Acc2Number { get; set; }
    public string? Acc3Name { get; set; }
    public string? Acc3Number { get; set; }
    /// <summary>
    /// Unlike the entity, the first account key is non-nullable, so every row in this view has a
    /// first account.
    /// </summary>
    public long Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    public DateTime AccountingTimestamp { get; set; }
    public short Carrier { get; set; }
    public string? Description { get; set; }
    public bool IsVoid { get; set; }
    public string? Notes { get; set; }
    public string? ReferenceId { get; set; }
    public long TotalAmount { get; set; }
}
