/*
 * Maps the binding entity that links an account to an advert, with each binding pointing to one
 * account and one advert. Both foreign keys use ClientSetNull, so deleting an account or advert
 * sets the key to null only on bindings EF Core is tracking and does not cascade in the database.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.AccountAdvertBindings;

public class AccountAdvertBindingTypeConfiguration : IEntityTypeConfiguration<AccountAdvertBinding>
{
    public void Configure(EntityTypeBuilder<AccountAdvertBinding> builder)
    {
        builder.ToTable("AccountAdvertBinding");

        builder.HasOne(d => d.Account).WithMany(p => p.AccountAdvertBindings)
            .HasForeignKey(d => d.AccountId)
            .OnDelete(DeleteBehavior.ClientSetNull);

        builder.HasOne(d => d.Advert).WithMany(p => p.AccountAdvertBindings)
            .HasForeignKey(d => d.AdvertId)
            .OnDelete(DeleteBehavior.ClientSetNull);

        // Both key columns are declared as INT, which SQLite stores with integer affinity.
        builder.Property(e => e.AccountId)
            .HasColumnType("INT");
        builder.Property(e => e.AdvertId)
            .HasColumnType("INT");
    }
}
