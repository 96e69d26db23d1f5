/*
 * Maps ManuallyAccountingHistory to its table and sets store types for its account ids, carrier,
 * amount, void flag and text columns. It links each row, through three separate foreign keys, to
 * one account principal type.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistoryTypeConfiguration : IEntityTypeConfiguration<ManuallyAccountingHistory>
{
    public void Configure(EntityTypeBuilder<ManuallyAccountingHistory> builder)
    {

        builder.ToTable("ManuallyAccountingHistory");

        builder.Property(e => e.Account1Id).HasColumnType("INT");
        builder.Property(e => e.Account2Id).HasColumnType("INT");
        builder.Property(e => e.Account3Id).HasColumnType("INT");
        builder.Property(e => e.AccountingTimestamp).HasColumnType("datetime");
        builder.Property(e => e.Carrier).HasColumnType("smallint");
        builder.Property(e => e.Description).HasColumnType("nvarchar(255)");
        builder.Property(e => e.IsVoid).HasColumnType("bit");
        builder.Property(e => e.Notes).HasColumnType("nvarchar(255)");
        builder.Property(e => e.ReferenceId).HasColumnType("nvarchar(255)");
        builder.Property(e => e.TotalAmount).HasColumnType("bigint");

        // Three navigations share one principal type, so EF cannot pair them by convention, and
        // each pair is configured explicitly. Only Account1 uses ClientSetNull, so deleting an
        // account nulls Account1Id on tracked rows, with no database cascade.
        builder.HasOne(d => d.Account1).WithMany(p => p.ManuallyAccountingHistoryAccount1s)
            .HasForeignKey(d => d.Account1Id)
            .OnDelete(DeleteBehavior.ClientSetNull);
        // Account2 and Account3 use EF defaults: cascade when the key is required, client-side
        // null when it is optional.
        builder.HasOne(d => d.Account2).WithMany(p => p.ManuallyAccountingHistoryAccount2s)
            .HasForeignKey(d => d.Account2Id);
        builder.HasOne(d => d.Account3).WithMany(p => p.ManuallyAccountingHistoryAccount3s)
            .HasForeignKey(d => d.Account3Id);
    }
}
