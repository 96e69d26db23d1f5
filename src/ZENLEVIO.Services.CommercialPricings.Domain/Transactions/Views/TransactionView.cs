/*
 * Flat read shape of one postage transaction: accounts and their names, piece dimensions and
 * weight, rate data, charges with rebate flags, totals, destination and meter details. Names for
 * accounts and destination are stored beside their keys so a reader gets a complete row without
 * joins.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.Transactions.Views;
public class TransactionView : EntityBase
{
    /// <summary>
    /// AccN Name and Number describe the account whose key is AccountNId; only the first key is
    /// required.
    /// </summary>
    public string? Acc1Name { get; set; }
    public string? Acc1Number { get; set; }
    public string? Acc2Name { get; set; }
    public string? Acc2Number { get; set; }
    public string? Acc3Name { get; set; }
    public string? Acc3Number { get; set; }
    public long Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    /// <summary>
    /// Each rebate flag marks how its paired amount is read: AccountChargeIsRebate goes with
    /// TotalAccountCharge and HandlingChargeIsRebate with HandlingCharge.
    /// </summary>
    public bool AccountChargeIsRebate { get; set; }
    public long AscendingReg { get; set; }
    public long BaseRate { get; set; }
    public short Carrier { get; set; }
    public long DescendingReg { get; set; }
    public long DestinationCountryId { get; set; }
    public string? DestinationCountryName { get; set; }
    /// <summary>
    /// ExtraServiceCount counts the extra services whose charges make up TotalExtraServices.
    /// </summary>
    public short ExtraServiceCount { get; set; }
    public long FinalDestinationTypeId { get; set; }
    public long HandlingCharge { get; set; }
    public bool HandlingChargeIsRebate { get; set; }
    public bool IsVoid { get; set; }
    /// <summary>
    /// Length, width, thickness and weight are whole-number ints, so any finer unit must be scaled
    /// before storage.
    /// </summary>
    public int Length { get; set; }
    public DateTime MailingDate { get; set; }
    public string? MeterId { get; set; }
    public string? Notes { get; set; }
    public int PieceCount { get; set; }
    public string? ProductDisplayName { get; set; }
    public int RateCategory { get; set; }
    public string? ReferenceId { get; set; }
    public int Thickness { get; set; }
    public long TotalAccountCharge { get; set; }
    public long TotalExtraServices { get; set; }
    public long TotalPostage { get; set; }
    public DateTime TransactionTimestamp { get; set; }
    public string? UserName { get; set; }
    public int Weight { get; set; }
    public int Width { get; set; }
}
