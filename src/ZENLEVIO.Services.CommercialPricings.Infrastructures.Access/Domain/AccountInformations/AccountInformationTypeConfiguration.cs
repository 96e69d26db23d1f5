/*
 * Maps AccountInformation onto the ACCOUNTINFORMATION table, with lowercase column names, Access
 * column types, and a foreign key to CHARGETYPE. The context applies it through its assembly scan.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ChargeTypes;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;

public class AccountInformationTypeConfiguration : IEntityTypeConfiguration<AccountInformation>
{
    public void Configure(EntityTypeBuilder<AccountInformation> builder)
    {
        // The key name must match the existing primary key index in the database.
        builder.HasKey(e => e.Id).HasName("Index_4D55ABD0_B0DE_4A33");

        builder.ToTable("ACCOUNTINFORMATION");

        // "counter" is Access's auto-increment type, so the database assigns the id.
        builder.Property(e => e.Id)
            .HasColumnType("counter")
            .HasColumnName("id");
        builder.Property(e => e.AccountLevel)
            .HasColumnName("accountlevel");
        builder.Property(e => e.AccountNumber)
            .HasMaxLength(255)
            .HasColumnName("accountnumber");
        // "bit" is Access's yes/no type. Active, ChargeIsRebate and Lost all use it.
        builder.Property(e => e.Active)
            .HasColumnType("bit")
            .HasColumnName("active");
        // The two charge halves get separate columns. Charge itself has none because it is marked
        // NotMapped.
        builder.Property(e => e.ChargeHigh)
            .HasColumnName("chargeHigh");
        builder.Property(e => e.ChargeLow)
            .HasColumnName("chargeLow");
        builder.Property(e => e.ChargeIsRebate)
            .HasColumnType("bit")
            .HasColumnName("chargeisrebate");
        builder.Property(e => e.ChargeTypeId)
            .HasColumnName("chargetypeid");
        builder.Property(e => e.Lost)
            .HasColumnType("bit")
            .HasColumnName("lost");
        builder.Property(e => e.Name)
            .HasMaxLength(255)
            .HasColumnName("name");
        builder.Property(e => e.SenderAddressId)
            .HasColumnName("senderaddressid");

        // ClientSetNull means deleting a tracked ChargeType clears ChargeTypeId only on accounts
        // loaded in the context. The database is not told to cascade.
        builder.HasOne(d => d.ChargeType)
            .WithMany(p => p.AccountInformations)
            .HasForeignKey(d => d.ChargeTypeId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_ACCOUNTINFORMATION_CHARGETYPE");
    }
}
