/*
 * Flat read shape of one confirmation, carrying up to three related accounts, product and fee
 * data, addresses by key, and the current tracking event. Values that a join would fetch, such as
 * account names, country-free postal data and event names, sit beside their keys so a reader never
 * loads related entities.
 */
using ZENLEVIO.Services.Common.Entities;


namespace ZENLEVIO.Services.CommercialPricings.Domain.Confirmations.Views;

public class ConfirmationView : EntityBase
{
    /// <summary>
    /// Each AccN Name and Number pair belongs to the AccountNId of the same number.
    /// </summary>
    public string? Acc1Name { get; set; }
    public string? Acc1Number { get; set; }
    public string? Acc2Name { get; set; }
    public string? Acc2Number { get; set; }
    public string? Acc3Name { get; set; }
    public string? Acc3Number { get; set; }
    /// <summary>
    /// Only the first account is required; the second and third keys are nullable, so their name
    /// and number fields may also be empty.
    /// </summary>
    public long Account1Id { get; set; }
    public long? Account2Id { get; set; }
    public long? Account3Id { get; set; }
    public int? ArticleValue { get; set; }
    public int? Codvalue { get; set; }
    public DateTime CreationDateTime { get; set; }
    public string? CurrentEventCode { get; set; }
    public string? CurrentEventName { get; set; }
    /// <summary>
    /// The current event's code, name and timestamp describe the same event and may all be null
    /// when no event exists.
    /// </summary>
    public DateTime? CurrentEventTimestamp { get; set; }
    public long? CurrentTrackingStateId { get; set; }
    public string? CustomerReferenceNumber { get; set; }
    public long? HeaderId { get; set; }
    public string? MailerId { get; set; }
    public string? PostalOfficeName { get; set; }
    public long? PrintedPackageId { get; set; }
    public string? ProductCode { get; set; }
    public string? ProductDisplayName { get; set; }
    /// <summary>
    /// ProductFee is non-nullable, so a row always carries a fee, zero when none applies, unlike
    /// the nullable value fields above.
    /// </summary>
    public long ProductFee { get; set; }
    public string? ReceipientName { get; set; }
    public long? RecipientAddressId { get; set; }
    public int? RegisteredValue { get; set; }
    public long? SenderAddressId { get; set; }
    public string? ServiceDenotation { get; set; }
    public string? ServiceTypeCode { get; set; }
    public string? SurchargeTypeCode { get; set; }
    public string? Zip5 { get; set; }
}
