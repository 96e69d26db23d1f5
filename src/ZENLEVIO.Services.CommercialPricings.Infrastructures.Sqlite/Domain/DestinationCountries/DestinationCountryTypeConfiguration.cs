/*
 * Maps DestinationCountry to the DestinationCountry table and gives its Name column an explicit
 * store type.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.DestinationCountries;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.DestinationCountries;

public class DestinationCountryTypeConfiguration : IEntityTypeConfiguration<DestinationCountry>
{
    public void Configure(EntityTypeBuilder<DestinationCountry> builder)
    {

        builder.ToTable("DestinationCountry");

        // HasColumnType sets only the declared column type. EF does not enforce the 255 length
        // before saving.
        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
    }
}
