/*
 * A confirmation for one package. It records the accounts it is booked to, its article,
 * cash-on-delivery and registered values, its product fee, sender and recipient address ids,
 * product and service codes, and the tracking entry it currently points to. It also holds the
 * extra services booked with it through ConfirmationExtraService.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;

public class ConfirmationInformation : EntityBase
{
    public long PackageId { get; set; }
    public long Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    public int? ArticleValue { get; set; }
    public int? Codvalue { get; set; }
    public DateTime CreationDateTime { get; set; }
    public long? CurrentTrackingStateId { get; set; }
    public string? CustomerReferenceNumber { get; set; }
    public long? HeaderId { get; set; }
    public string? MailerId { get; set; }
    public long? PrintedPackageId { get; set; }
    public string? ProductCode { get; set; }
    public string? ProductDisplayName { get; set; }
    public virtual long ProductFee { get; set; }
    public long? RecipientAddressId { get; set; }
    public int? RegisteredValue { get; set; }
    public long? SenderAddressId { get; set; }
    public string? ServiceDenotation { get; set; }
    public string? ServiceTypeCode { get; set; }
    public string? SurchargeTypeCode { get; set; }
    public string? Zip5 { get; set; }

    /// <summary>
    /// Account1 is required (null! only silences the warning), while Account2 and Account3 are
    /// optional, matching the nullable Account2Id and Account3Id. CurrentTrackingState is reached
    /// through CurrentTrackingStateId and may be absent.
    /// </summary>
    public AccountInformation Account1 { get; set; } = null!;
    public AccountInformation? Account2 { get; set; }
    public AccountInformation? Account3 { get; set; }
    public ConfirmationTrackingHistory? CurrentTrackingState { get; set; }
    public ICollection<ConfirmationExtraService> ConfirmationExtraServices { get; set; } = new List<ConfirmationExtraService>();
}
