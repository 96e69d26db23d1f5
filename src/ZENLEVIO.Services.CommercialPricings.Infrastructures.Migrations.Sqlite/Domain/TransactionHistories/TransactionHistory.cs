/*
 * Maps the domain TransactionHistory onto a TransactionHistory table for migration. The Id is
 * taken as supplied, and every navigation is excluded from the model: three accounts, destination
 * country, final destination type and the extra-service collection. The row therefore keeps only
 * raw foreign-key ids with no relationships or constraints. The configuration class gives each
 * scalar property a column type. Under SQLite's affinity rules these types pick a storage class,
 * INTEGER, TEXT or NUMERIC, and set no sizes.
 */
using System.Collections.Generic;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;


namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.TransactionHistories;

public class TransactionHistory : DomainModel.TransactionHistory
{
    /// <summary>
    /// Inserted rows keep the Id set on the entity, so TransactionExtraService rows that hold it as
    /// TransactionId still match.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    /// <summary>
    /// Account navigations are unmapped, so Account1Id, Account2Id and Account3Id are plain integer
    /// columns with no foreign keys checked.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation Account1 { get => base.Account1; set => base.Account1 = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation? Account2 { get => base.Account2; set => base.Account2 = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override AccountInformation? Account3 { get => base.Account3; set => base.Account3 = value; }

    /// <summary>
    /// Without this navigation, DestinationCountryId is stored as a plain value and not checked
    /// against the DestinationCountry table.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override DestinationCountry DestinationCountry { get => base.DestinationCountry; set => base.DestinationCountry = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override FinalDestinationType FinalDestinationType { get => base.FinalDestinationType; set => base.FinalDestinationType = value; }

    /// <summary>
    /// The extra-service collection is unmapped, so join rows must be inserted separately through
    /// their own entity.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<TransactionExtraService> TransactionExtraServices { get => base.TransactionExtraServices; set => base.TransactionExtraServices = value; }
}

/// <summary>
/// Gives one explicit column type for each scalar property of the transaction row.
/// </summary>
internal class TransactionHistoryTypeConfiguration : IEntityTypeConfiguration<TransactionHistory>
{
    public void Configure(EntityTypeBuilder<TransactionHistory> builder)
    {
        builder.ToTable("TransactionHistory");

        // INT and bigint both get INTEGER affinity in SQLite, so these id columns hold full 64-bit
        // values just like the bigint columns.
        builder.Property(e => e.Account1Id)
            .HasColumnType("INT");
        builder.Property(e => e.Account2Id)
            .HasColumnType("INT");
        builder.Property(e => e.Account3Id)
            .HasColumnType("INT");
        // bit has NUMERIC affinity in SQLite, so booleans are stored as 0 or 1.
        builder.Property(e => e.AccountChargeIsRebate)
            .HasColumnType("bit");
        builder.Property(e => e.AscendingReg)
            .HasColumnType("bigint");
        builder.Property(e => e.BaseRate)
            .HasColumnType("bigint");
        // smallint has INTEGER affinity; values are not limited to 16 bits in SQLite.
        builder.Property(e => e.Carrier)
            .HasColumnType("smallint");
        builder.Property(e => e.DescendingReg)
            .HasColumnType("bigint");
        builder.Property(e => e.DestinationCountryId)
            .HasColumnType("INT");
        builder.Property(e => e.ExtraServiceCount)
            .HasColumnType("smallint");
        builder.Property(e => e.FinalDestinationTypeId)
            .HasColumnType("INT");
        builder.Property(e => e.HandlingCharge)
            .HasColumnType("bigint");
        builder.Property(e => e.HandlingChargeIsRebate)
            .HasColumnType("bit");
        builder.Property(e => e.IsVoid)
            .HasColumnType("bit");
        builder.Property(e => e.Length)
            .HasColumnType("INT");
        // datetime has NUMERIC affinity in SQLite; timestamps written as text that does not read
        // as a number stay text.
        builder.Property(e => e.MailingDate)
            .HasColumnType("datetime");
        // nvarchar(255) has TEXT affinity in SQLite, and the length is not enforced, so longer
        // text is kept whole.
        builder.Property(e => e.MeterId)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.Notes)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.PieceCount)
            .HasColumnType("INT");
        builder.Property(e => e.ProductDisplayName)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.RateCategory)
            .HasColumnType("INT");
        builder.Property(e => e.ReferenceId)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.Thickness)
            .HasColumnType("INT");
        builder.Property(e => e.TotalAccountCharge)
            .HasColumnType("bigint");
        builder.Property(e => e.TotalExtraServices)
            .HasColumnType("bigint");
        builder.Property(e => e.TotalPostage)
            .HasColumnType("bigint");
        builder.Property(e => e.TransactionTimestamp)
            .HasColumnType("datetime");
        // The 50-character limit declared for UserName is not enforced by SQLite.
        builder.Property(e => e.UserName)
            .HasColumnType("nvarchar(50)");
        builder.Property(e => e.Weight)
            .HasColumnType("INT");
        builder.Property(e => e.Width)
            .HasColumnType("INT");
    }
}
