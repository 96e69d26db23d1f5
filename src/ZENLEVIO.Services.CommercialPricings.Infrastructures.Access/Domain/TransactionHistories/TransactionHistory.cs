/*
 * Entity Framework shape of a transaction history row, extending the domain type. Each 64-bit
 * amount and register of the base type is marked NotMapped and stored instead as two uint columns,
 * a high half and a low half, which TransactionHistoryService joins back into a long when it
 * reads. Navigation properties link the row to its accounts, destination country, final
 * destination type and extra services.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.FinalDestinationTypes;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionExtraServices;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

public class TransactionHistory : ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories.TransactionHistory
{
    #region BaseRate

    /// <summary>
    /// The override only forwards to the base value; setting it does not change BaseRateHigh or
    /// BaseRateLow, and reads through the service build it from those two.
    /// </summary>
    [NotMapped] public override long BaseRate { get => base.BaseRate; set => base.BaseRate = value; }

    /// <summary>
    /// Upper 32 bits of the base rate; BaseRateLow holds the lower 32.
    /// </summary>
    public uint BaseRateHigh { get; set; }
    public uint BaseRateLow { get; set; }
    #endregion

    #region TotalExtraServices

    [NotMapped] public override long TotalExtraServices { get => base.TotalExtraServices; set => base.TotalExtraServices = value; }
    public uint TotalExtraServicesHigh { get; set; }
    public uint TotalExtraServicesLow { get; set; }

    #endregion

    #region HandlingCharge

    [NotMapped] public override long HandlingCharge { get => base.HandlingCharge; set => base.HandlingCharge = value; }
    public uint HandlingChargeHigh { get; set; }
    public uint HandlingChargeLow { get; set; }

    #endregion

    #region TotalAccountCharge

    [NotMapped] public override long TotalAccountCharge { get => base.TotalAccountCharge; set => base.TotalAccountCharge = value; }
    public uint TotalAccountChargeHigh { get; set; }
    public uint TotalAccountChargeLow { get; set; }

    #endregion

    #region TotalPostage

    [NotMapped] public override long TotalPostage { get => base.TotalPostage; set => base.TotalPostage = value; }
    public uint TotalPostageHigh { get; set; }
    public uint TotalPostageLow { get; set; }

    #endregion

    #region AscendingReg
    /// <summary>
    /// The register readings use the same split-column layout as the amounts above.
    /// </summary>
    [NotMapped] public override long AscendingReg { get => base.AscendingReg; set => base.AscendingReg = value; }
    public uint AscendingRegHigh { get; set; }
    public uint AscendingRegLow { get; set; }

    #endregion

    #region DescendingReg
    [NotMapped] public override long DescendingReg { get => base.DescendingReg; set => base.DescendingReg = value; }
    public uint DescendingRegHigh { get; set; }
    public uint DescendingRegLow { get; set; }

    #endregion

    #region Foreign Keys
    /// <summary>
    /// Up to three optional accounts, matching the Account1Id to Account3Id values that the service
    /// copies across.
    /// </summary>
    public AccountInformation? Account1 { get; set; }
    public AccountInformation? Account2 { get; set; }
    public AccountInformation? Account3 { get; set; }
    public DestinationCountry DestinationCountry { get; set; }
    public FinalDestinationType FinalDestinationType { get; set; }

    public ICollection<TransactionExtraService> TransactionExtraServices { get; set; }

    #endregion
}
