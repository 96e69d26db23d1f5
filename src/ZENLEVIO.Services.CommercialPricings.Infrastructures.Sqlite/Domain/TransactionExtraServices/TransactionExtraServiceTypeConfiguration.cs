/*
 * Maps the join entity that links a transaction to an extra service. Its key is the pair of their
 * ids, it holds charge and item-value amounts, and it wires both relationships to their inverse
 * collections.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionExtraServices
{
    public class TransactionExtraServiceTypeConfiguration : IEntityTypeConfiguration<TransactionExtraService>
    {
        public void Configure(EntityTypeBuilder<TransactionExtraService> builder)
        {
            // The composite key lets each service appear at most once per transaction, so tracking
            // or inserting the same pair twice is a key conflict.
            builder.HasKey(e => new { e.TransactionId, e.ServiceId });

            builder.ToTable("TransactionExtraService");

            builder.Property(e => e.TransactionId).HasColumnType("INT");

            builder.Property(e => e.ServiceId).HasColumnType("INT");

            builder.Property(e => e.Charge).HasColumnType("bigint");

            builder.Property(e => e.ItemValue).HasColumnType("bigint");

            // ClientSetNull gives the database constraint no cascade, so deleting a service or a
            // transaction does not remove these rows in the database.
            builder.HasOne(d => d.Service).WithMany(p => p.TransactionExtraServices)
                .HasForeignKey(d => d.ServiceId)
                .OnDelete(DeleteBehavior.ClientSetNull);

            builder.HasOne(d => d.Transaction).WithMany(p => p.TransactionExtraServices)
                .HasForeignKey(d => d.TransactionId)
                .OnDelete(DeleteBehavior.ClientSetNull);
        }
    }
}
