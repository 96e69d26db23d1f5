/*
 * Maps the domain FinalDestinationType onto a FinalDestinationType table for migration. The Id is
 * used as supplied rather than generated, the TransactionHistories collection is left unmapped,
 * and the configuration sets the table name and the Name column type.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.FinalDestinationTypes;

public class FinalDestinationType : DomainModel.FinalDestinationType
{
    /// <summary>
    /// Keeping the supplied Id lets TransactionHistory rows still match this row by
    /// FinalDestinationTypeId.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<TransactionHistory> TransactionHistories { get => base.TransactionHistories; set => base.TransactionHistories = value; }
}

public class FinalDestinationTypeTypeConfiguration : IEntityTypeConfiguration<FinalDestinationType>
{
    public void Configure(EntityTypeBuilder<FinalDestinationType> builder)
    {
        builder.ToTable("FinalDestinationType");

        // TEXT affinity in SQLite; the 255 length is not enforced.
        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");
    }
}
