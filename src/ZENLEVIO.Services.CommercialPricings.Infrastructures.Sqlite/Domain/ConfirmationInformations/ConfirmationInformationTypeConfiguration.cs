/*
 * Maps ConfirmationInformation to its table, keyed by PackageId, and fixes the store type of each
 * scalar column. It also ties each record to up to three accounts and a current tracking state.
 * Only the Account1 link sets an explicit delete behaviour; the other links keep EF Core's
 * default.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ConfirmationInformations;

public class ConfirmationInformationTypeConfiguration : 
    IEntityTypeConfiguration<ConfirmationInformation>
{
    public void Configure(
        EntityTypeBuilder<ConfirmationInformation> builder)
    {
        // PackageId alone is the key. No value generation is set here, so EF Core's convention for
        // the property's type decides whether values are generated on insert.
        builder.HasKey(e => e.PackageId);

        builder.ToTable("ConfirmationInformation");

        builder.Property(e => e.Account1Id).HasColumnType("INT");
        builder.Property(e => e.Account2Id).HasColumnType("INT");
        builder.Property(e => e.Account3Id).HasColumnType("INT");
        builder.Property(e => e.ArticleValue).HasColumnType("INT");
        // The property is spelled Codvalue but the column is CODValue. Without HasColumnName, the
        // column name would follow the property's spelling.
        builder.Property(e => e.Codvalue).HasColumnType("INT").HasColumnName("CODValue");
        builder.Property(e => e.CreationDateTime).HasColumnType("datetime");
        builder.Property(e => e.CurrentTrackingStateId).HasColumnType("INT");
        builder.Property(e => e.CustomerReferenceNumber).HasColumnType("nvarchar(30)");
        builder.Property(e => e.HeaderId).HasColumnType("INT");
        builder.Property(e => e.MailerId).HasColumnType("nvarchar(9)");
        builder.Property(e => e.PrintedPackageId).HasColumnType("INT");
        builder.Property(e => e.ProductCode).HasColumnType("nvarchar(2)");
        builder.Property(e => e.ProductDisplayName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.ProductFee).HasColumnType("bigint");
        builder.Property(e => e.RecipientAddressId).HasColumnType("INT");
        builder.Property(e => e.RegisteredValue).HasColumnType("INT");
        builder.Property(e => e.SenderAddressId).HasColumnType("INT");
        builder.Property(e => e.ServiceDenotation).HasColumnType("nvarchar(30)");
        builder.Property(e => e.ServiceTypeCode).HasColumnType("nvarchar(5)");
        builder.Property(e => e.SurchargeTypeCode).HasColumnType("nvarchar(2)");
        builder.Property(e => e.Zip5).HasColumnType("nvarchar(5)");

        // These three relationships point at the same kind of principal. Each one needs its own
        // inverse collection (Account1s, Account2s, Account3s), because a navigation can belong to
        // only one relationship.
        builder.HasOne(d => d.Account1).WithMany(p => p.ConfirmationInformationAccount1s)
            .HasForeignKey(d => d.Account1Id)
            .OnDelete(DeleteBehavior.ClientSetNull);

        // No OnDelete is set here, so EF Core's default applies: Cascade if Account2Id is
        // non-nullable, ClientSetNull if it is nullable.
        builder.HasOne(d => d.Account2).WithMany(p => p.ConfirmationInformationAccount2s)
            .HasForeignKey(d => d.Account2Id);

        builder.HasOne(d => d.Account3).WithMany(p => p.ConfirmationInformationAccount3s)
            .HasForeignKey(d => d.Account3Id);

        builder.HasOne(d => d.CurrentTrackingState).WithMany(p => p.ConfirmationInformations)
            .HasForeignKey(d => d.CurrentTrackingStateId);
    }
}
