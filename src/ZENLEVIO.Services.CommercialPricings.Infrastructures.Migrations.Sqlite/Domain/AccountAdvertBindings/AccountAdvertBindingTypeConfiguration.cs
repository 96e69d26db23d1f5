/*
 * Maps the migration binding to the AccountAdvertBinding table and gives both key columns an
 * explicit type.
 */
using System.Linq.Expressions;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings;

public class AccountAdvertBindingTypeConfiguration : IEntityTypeConfiguration<AccountAdvertBinding>
{
    public void Configure(EntityTypeBuilder<AccountAdvertBinding> builder)
    {
        builder.ToTable("AccountAdvertBinding");
        // With the navigations unmapped, AccountId and AdvertId are plain INT columns, and SQLite
        // gives them integer affinity.
        builder.Property(e => e.AccountId).HasColumnType("INT");
        builder.Property(e => e.AdvertId).HasColumnType("INT");
    }
}
