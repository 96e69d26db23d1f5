/*
 * Maps TransactionHistory to its table, sets a store type for each listed column, and relates each
 * row to three account slots, a destination country and a final destination type. Every navigation
 * declared here must match an inverse collection on the related entity.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionHistories
{
    public class TransactionHistoryTypeConfiguration : IEntityTypeConfiguration<TransactionHistory>
    {
        public void Configure(EntityTypeBuilder<TransactionHistory> builder)
        {
            // No key is configured here, so EF Core's conventions must find one, such as a
            // property named Id or TransactionHistoryId; if none is found, model building fails.
            builder.ToTable("TransactionHistory");

            // Under SQLite these type names only set column affinity. INT, bigint and smallint
            // become INTEGER, bit and datetime become NUMERIC, and nvarchar becomes TEXT. Lengths
            // such as 255 or 50 are not enforced.
            builder.Property(e => e.Account1Id).HasColumnType("INT");

            builder.Property(e => e.Account2Id).HasColumnType("INT");

            builder.Property(e => e.Account3Id).HasColumnType("INT");

            builder.Property(e => e.AccountChargeIsRebate).HasColumnType("bit");

            builder.Property(e => e.AscendingReg).HasColumnType("bigint");

            builder.Property(e => e.BaseRate).HasColumnType("bigint");

            builder.Property(e => e.Carrier).HasColumnType("smallint");

            builder.Property(e => e.DescendingReg).HasColumnType("bigint");

            builder.Property(e => e.DestinationCountryId).HasColumnType("INT");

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

            builder.Property(e => e.UserName).HasColumnType("nvarchar(50)");

            builder.Property(e => e.Weight).HasColumnType("INT");

            builder.Property(e => e.Width).HasColumnType("INT");

            // All three account relationships target the same type, so each one names its own
            // inverse collection. This keeps EF Core from having to guess which collection belongs
            // to which foreign key.
            builder.HasOne(d => d.Account1).WithMany(p => p.TransactionHistoryAccount1s)
                .HasForeignKey(d => d.Account1Id)
                .OnDelete(DeleteBehavior.ClientSetNull);

            // Account2 and Account3 set no delete behavior, so EF Core derives it from the foreign
            // key: cascade if Account2Id or Account3Id is non-nullable, and ClientSetNull if it is
            // nullable.
            builder.HasOne(d => d.Account2).WithMany(p => p.TransactionHistoryAccount2s)
                .HasForeignKey(d => d.Account2Id);

            builder.HasOne(d => d.Account3).WithMany(p => p.TransactionHistoryAccount3s)
                .HasForeignKey(d => d.Account3Id);

            // With ClientSetNull the database does not cascade. When a country or destination type
            // is deleted, EF Core sets the foreign key to null only in the dependents it is
            // tracking.
            builder.HasOne(d => d.DestinationCountry).WithMany(p => p.TransactionHistories)
                .HasForeignKey(d => d.DestinationCountryId)
                .OnDelete(DeleteBehavior.ClientSetNull);

            builder.HasOne(d => d.FinalDestinationType).WithMany(p => p.TransactionHistories)
                .HasForeignKey(d => d.FinalDestinationTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull);
        }
    }
}
