/*
 * Maps the domain ManuallyAccountingHistory onto a ManuallyAccountingHistory table for migration.
 * The Id is inserted as given, and the three AccountInformation navigations are excluded so EF
 * Core models no account relationships. The configuration names the table and sets a column type
 * for each text, amount, timestamp, flag and carrier property. Under SQLite's affinity rules these
 * declared types set storage classes and do not limit sizes.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistory : DomainModel.ManuallyAccountingHistory
{
    /// <summary>
    /// The supplied Id is written unchanged; a duplicate Id fails the primary key.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    /// <summary>
    /// The required Account1 and the optional Account2 and Account3 are all unmapped, so no foreign
    /// keys or joins to account rows are created here.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation Account1 { get => base.Account1; set => base.Account1 = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation? Account2 { get => base.Account2; set => base.Account2 = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation? Account3 { get => base.Account3; set => base.Account3 = value; }
}

public class ManuallyAccountingHistoryTypeConfiguration : IEntityTypeConfiguration<ManuallyAccountingHistory>
{
    public void Configure(EntityTypeBuilder<ManuallyAccountingHistory> builder)
    {
        builder.ToTable("ManuallyAccountingHistory");

        builder.Property(e => e.Description)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.ReferenceId)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.Notes)
            .HasColumnType("nvarchar(255)");
        // bigint gives INTEGER affinity, which stores up to eight-byte signed integers.
        builder.Property(e => e.TotalAmount)
            .HasColumnType("bigint");
        // datetime has NUMERIC affinity in SQLite; a value written as text that does not read as a
        // number stays text.
        builder.Property(e => e.AccountingTimestamp)
            .HasColumnType("datetime");
        // bit has NUMERIC affinity, so a boolean is kept as the integer 0 or 1.
        builder.Property(e => e.IsVoid)
            .HasColumnType("bit");
        // smallint gives INTEGER affinity in SQLite; values are not limited to 16 bits.
        builder.Property(e => e.Carrier)
            .HasColumnType("smallint");
    }
}
