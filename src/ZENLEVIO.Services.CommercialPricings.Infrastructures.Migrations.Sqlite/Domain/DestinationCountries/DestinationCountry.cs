/*
 * Maps the domain DestinationCountry onto a DestinationCountry table for migration. Ids come from
 * the caller, the TransactionHistories navigation is left out of the model, and the configuration
 * class sets the table name and the Name column type.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.DestinationCountries;

public class DestinationCountry : DomainModel.DestinationCountry
{
    /// <summary>
    /// Without database generation, inserted rows keep the Id set on the entity.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<TransactionHistory> TransactionHistories { get => base.TransactionHistories; set => base.TransactionHistories = value; }
}

public class DestinationCountryTypeConfiguration : IEntityTypeConfiguration<DestinationCountry>
{
    public void Configure(EntityTypeBuilder<DestinationCountry> builder)
    {
        builder.ToTable("DestinationCountry");

        // nvarchar(255) gives the column TEXT affinity in SQLite, which does not enforce the 255
        // length, so longer names are stored whole.
        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");
    }
}
