/*
 * Persisted variant of the manual accounting history entity. TotalAmount is hidden from mapping,
 * uint High/Low properties are stored instead, and three optional account links are added.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistory : ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories.ManuallyAccountingHistory
{
    /// <summary>
    /// The override only forwards to the base property and never reads or writes the High/Low
    /// properties.
    /// </summary>
    [NotMapped]
    public override long TotalAmount { get => base.TotalAmount; set => base.TotalAmount = value; }
    public uint TotalAmountHigh { get; set; }
    public uint TotalAmountLow { get; set; }
    public AccountInformation? Account1 { get; set; }
    public AccountInformation? Account2 { get; set; }
    public AccountInformation? Account3 { get; set; }
}
