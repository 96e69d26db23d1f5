/*
 * Maps the migration AccountInformation to the AccountInformation table and gives each scalar
 * column an explicit SQL type name.
 */
using System.Linq.Expressions;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.AccountInformations;

public class AccountInformationTypeConfiguration : IEntityTypeConfiguration<AccountInformation>
{
    public void Configure(EntityTypeBuilder<AccountInformation> builder)
    {
        builder.ToTable("AccountInformation");
        builder.Property(e => e.AccountLevel).HasColumnType("INT");
        // SQLite keeps nvarchar(255) as TEXT affinity and does not enforce the length, so longer
        // names are stored whole.
        builder.Property(e => e.AccountNumber).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Active).HasColumnType("bit");
        builder.Property(e => e.Charge).HasColumnType("bigint");
        // A row saved while ChargeIsRebate is still false leaves the column out of the insert, and
        // the database default of 0 fills it.
        builder.Property(e => e.ChargeIsRebate).HasColumnType("bit").HasDefaultValueSql("0");
        builder.Property(e => e.ChargeTypeId).HasColumnType("INT");
        builder.Property(e => e.Lost).HasColumnType("bit");
        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.SenderAddressId).HasColumnType("INT");
    }
}
