/*
 * Maps TransactionView onto a database view of the same name as a keyless type and sets a SQL
 * column type for each property. Keyless entities are queried but never tracked, so they cannot be
 * inserted, updated or deleted through the context. Since the type maps to a view, migrations do
 * not create these columns.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.Transactions.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.Transactions.Views;

public class TransactionViewTypeConfiguration : IEntityTypeConfiguration<TransactionView>
{
    public void Configure(EntityTypeBuilder<TransactionView> builder)
    {
        builder.HasNoKey().ToView("TransactionView");

        // The type contains CHAR, so SQLite gives it text affinity; the 255 length is not
        // enforced, so longer values still come back.
        builder.Property(e => e.Acc1Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc1Number).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc2Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc2Number).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc3Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Acc3Number).HasColumnType("nvarchar(255)");
        // INT, bigint and smallint all contain INT, so SQLite gives these id, count and size
        // columns integer affinity.
        builder.Property(e => e.Account1Id).HasColumnType("INT");
        builder.Property(e => e.Account2Id).HasColumnType("INT");
        builder.Property(e => e.Account3Id).HasColumnType("INT");
        // bit contains none of the affinity keywords, so SQLite gives it NUMERIC affinity.
        builder.Property(e => e.AccountChargeIsRebate).HasColumnType("bit");
        builder.Property(e => e.AscendingReg).HasColumnType("bigint");
        // Charges, rates and totals are declared bigint, so they hold whole numbers, not decimals.
        builder.Property(e => e.BaseRate).HasColumnType("bigint");
        builder.Property(e => e.Carrier).HasColumnType("smallint");
        builder.Property(e => e.DescendingReg).HasColumnType("bigint");
        builder.Property(e => e.DestinationCountryId).HasColumnType("INT");
        builder.Property(e => e.DestinationCountryName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.ExtraServiceCount).HasColumnType("smallint");
        builder.Property(e => e.FinalDestinationTypeId).HasColumnType("INT");
        builder.Property(e => e.HandlingCharge).HasColumnType("bigint");
        builder.Property(e => e.HandlingChargeIsRebate).HasColumnType("bit");
        
        builder.Property(e => e.IsVoid).HasColumnType("bit");
        builder.Property(e => e.Length).HasColumnType("INT");
        builder.Property(e => e.MailingDate).HasColumnType("datetime");
        builder.Property(e => e.MeterId).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Notes).HasColumnType("nvarchar(255)");
        builder.Property(e => e.PieceCount).HasColumnType("INT");
        builder.Property(e => e.ProductDisplayName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.RateCategory).HasColumnType("INT");
        builder.Property(e => e.ReferenceId).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Thickness).HasColumnType("INT");
        builder.Property(e => e.TotalAccountCharge).HasColumnType("bigint");
        builder.Property(e => e.TotalExtraServices).HasColumnType("bigint");
        builder.Property(e => e.TotalPostage).HasColumnType("bigint");
        builder.Property(e => e.TransactionTimestamp).HasColumnType("datetime");
        // UserName is the one text column declared with 50 instead of 255, though SQLite enforces
        // neither.
        builder.Property(e => e.UserName).HasColumnType("nvarchar(50)");
        builder.Property(e => e.Weight).HasColumnType("INT");
        builder.Property(e => e.Width).HasColumnType("INT");
    }
}
