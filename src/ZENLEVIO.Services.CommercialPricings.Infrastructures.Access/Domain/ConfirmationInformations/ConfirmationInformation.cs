/*
 * Maps a package confirmation onto CONFIRMATIONINFORMATION, keyed by packageid. The entity hides
 * ProductFee from mapping and stores two uint fee columns. It links up to three AccountInformation
 * rows, a current tracking-history entry and its extra-service rows.
 * ConfirmationInformationTypeConfiguration sets column names and lengths and the four foreign
 * keys, whose inverse collections live on AccountInformation and ConfirmationTrackingHistory.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationExtraServices;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationTrackingHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationInformations;

public class ConfirmationInformation : global::ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations.ConfirmationInformation
{
    /// <summary>
    /// This is the inverse side of the relationship configured in
    /// ConfirmationExtraServiceTypeConfiguration. It has no initializer, so it is null on a new
    /// instance until something assigns it.
    /// </summary>
    public ICollection<ConfirmationExtraService> ConfirmationExtraServices { get; set; }
    /// <summary>
    /// ProductFee is excluded from mapping and only forwards to the base, so the stored fee lives
    /// in productfeeHigh and productfeeLow.
    /// </summary>
    [NotMapped]
    public override long ProductFee
    {
        get => base.ProductFee;
        set => base.ProductFee = value;
    }

    public uint ProductFeeHigh { get; set; }
    public uint ProductFeeLow { get; set; }

    public AccountInformation Account1 { get; set; }
    public AccountInformation Account2 { get; set; }
    public AccountInformation Account3 { get; set; }
    public ConfirmationTrackingHistory CurrentTrackingState { get; set; }
}

public class ConfirmationInformationTypeConfiguration : IEntityTypeConfiguration<ConfirmationInformation>
{
    public void Configure(EntityTypeBuilder<ConfirmationInformation> builder)
    {
        builder.HasKey(e => e.PackageId).HasName("Index_FF078DD5_E781_4FF3");
        builder.ToTable("CONFIRMATIONINFORMATION");

        // The counter column type has the database number new packages itself, so callers are not
        // expected to supply PackageId on insert.
        builder.Property(e => e.PackageId)
            .HasColumnType("counter")
            .HasColumnName("packageid");
        builder.Property(e => e.Account1Id).HasColumnName("account1id");
        builder.Property(e => e.Account2Id).HasColumnName("account2id");
        builder.Property(e => e.Account3Id).HasColumnName("account3id");
        builder.Property(e => e.ArticleValue).HasColumnName("articlevalue");
        builder.Property(e => e.Codvalue).HasColumnName("codvalue");
        builder.Property(e => e.CreationDateTime).HasColumnName("creationdatetime");
        builder.Property(e => e.CurrentTrackingStateId).HasColumnName("currenttrackingstateid");
        // These max lengths bound the string columns EF describes; for example, mailerid holds at
        // most nine characters.
        builder.Property(e => e.CustomerReferenceNumber).HasMaxLength(30).HasColumnName("customerreferencenumber");
        builder.Property(e => e.HeaderId).HasColumnName("headerid");
        builder.Property(e => e.MailerId).HasMaxLength(9).HasColumnName("mailerid");
        builder.Property(e => e.PrintedPackageId).HasColumnName("printedpackageid");
        builder.Property(e => e.ProductCode).HasMaxLength(2).HasColumnName("productcode");
        builder.Property(e => e.ProductDisplayName).HasMaxLength(255).HasColumnName("productdisplayname");
        builder.Property(e => e.ProductFeeHigh).HasColumnName("productfeeHigh");
        builder.Property(e => e.ProductFeeLow).HasColumnName("productfeeLow");
        builder.Property(e => e.RecipientAddressId).HasColumnName("recipientaddressid");
        builder.Property(e => e.RegisteredValue).HasColumnName("registeredvalue");
        builder.Property(e => e.SenderAddressId).HasColumnName("senderaddressid");
        builder.Property(e => e.ServiceDenotation).HasMaxLength(30).HasColumnName("servicedenotation");
        builder.Property(e => e.ServiceTypeCode).HasMaxLength(5).HasColumnName("servicetypecode");
        builder.Property(e => e.SurchargeTypeCode).HasMaxLength(2).HasColumnName("surchargetypecode");
        builder.Property(e => e.Zip5).HasMaxLength(5).HasColumnName("zip5");

        // Three foreign keys point at the same account table, so each navigation names its own
        // inverse collection. Without that, EF could not tell which account column a collection
        // belongs to.
        builder.HasOne(d => d.Account1).WithMany(p => p.ConfirmationInformationAccount1s)
            .HasForeignKey(d => d.Account1Id)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_CONFIRMATIONINFORMATION_ACCOUNTINFORMATION");

        // Unlike Account1, this relation and the two after it keep EF's default delete behavior,
        // which depends on whether the key property is nullable.
        builder.HasOne(d => d.Account2).WithMany(p => p.ConfirmationInformationAccount2s)
            .HasForeignKey(d => d.Account2Id)
            .HasConstraintName("FK_CONFIRMATIONINFORMATION_ACCOUNTINFORMATION1");

        builder.HasOne(d => d.Account3).WithMany(p => p.ConfirmationInformationAccount3s)
            .HasForeignKey(d => d.Account3Id)
            .HasConstraintName("FK_CONFIRMATIONINFORMATION_ACCOUNTINFORMATION2");

        // The current state points at a tracking-history row, not at a ConfirmationState directly.
        builder.HasOne(d => d.CurrentTrackingState).WithMany(p => p.ConfirmationInformations)
            .HasForeignKey(d => d.CurrentTrackingStateId)
            .HasConstraintName("FK_CONFIRMATIONINFORMATION_CONFIRMATIONSTATE");
    }
}
