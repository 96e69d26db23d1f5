/*
 * Maps ConfirmationView to a database view. Its columns repeat those of ConfirmationInformation,
 * plus name and number pairs for three accounts and the current event's code, name, timestamp,
 * post office and recipient. It declares no key and no relationships, so it is used only for
 * queries.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.Confirmations.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.Confirmations.Views;

public class ConfirmationViewTypeConfiguration : IEntityTypeConfiguration<ConfirmationView>
{
    public void Configure(EntityTypeBuilder<ConfirmationView> builder)
    {
        // HasNoKey makes this a keyless type: EF Core does not track its rows, and SaveChanges
        // cannot insert, update or delete them. ToView keeps migrations from creating a table for
        // it, so the view must already exist in the database.
        builder.HasNoKey().ToView("ConfirmationView");

        builder.Property(e => e.Acc1Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc1Number).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc2Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc2Number).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc3Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc3Number).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Account1Id).HasColumnType("INT");
        builder.Property(e => e.Account2Id).HasColumnType("INT");
        builder.Property(e => e.Account3Id).HasColumnType("INT");
        builder.Property(e => e.ArticleValue).HasColumnType("INT");
        // Same CODValue column-name mapping as in ConfirmationInformation, since the property
        // spelling differs from the view's column.
        builder.Property(e => e.Codvalue).HasColumnType("INT").HasColumnName("CODValue");
        builder.Property(e => e.CreationDateTime).HasColumnType("datetime");
        // The event code and name use the sizes of ConfirmationState's Code and Name columns, 3
        // and 255.
        builder.Property(e => e.CurrentEventCode).HasColumnType("nvarchar(3)");
        builder.Property(e => e.CurrentEventName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.CurrentEventTimestamp).HasColumnType("datetime");
        builder.Property(e => e.CurrentTrackingStateId).HasColumnType("INT");
        builder.Property(e => e.CustomerReferenceNumber).HasColumnType("nvarchar(30)");
        builder.Property(e => e.HeaderId).HasColumnType("INT");
        builder.Property(e => e.MailerId).HasColumnType("nvarchar(9)");
        // PostalOfficeName (31) and ReceipientName (20) match ConfirmationState's types and keep
        // its spelling.
        builder.Property(e => e.PostalOfficeName).HasColumnType("nvarchar(31)");
        builder.Property(e => e.PrintedPackageId).HasColumnType("INT");
        builder.Property(e => e.ProductCode).HasColumnType("nvarchar(2)");
        builder.Property(e => e.ProductDisplayName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.ProductFee).HasColumnType("bigint");
        builder.Property(e => e.ReceipientName).HasColumnType("nvarchar(20)");
        builder.Property(e => e.RecipientAddressId).HasColumnType("INT");
        builder.Property(e => e.RegisteredValue).HasColumnType("INT");
        builder.Property(e => e.SenderAddressId).HasColumnType("INT");
        builder.Property(e => e.ServiceDenotation).HasColumnType("nvarchar(30)");
        builder.Property(e => e.ServiceTypeCode).HasColumnType("nvarchar(5)");
        builder.Property(e => e.SurchargeTypeCode).HasColumnType("nvarchar(2)");
        builder.Property(e => e.Zip5).HasColumnType("nvarchar(5)");
    }
}
