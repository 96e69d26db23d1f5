/*
 * Maps FinalDestinationType to the FinalDestinationType table and declares its Name column as text
 * up to 255 wide.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.FinalDestinationTypes;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.FinalDestinationTypes;

public class FinalDestinationTypeTypeConfiguration : IEntityTypeConfiguration<FinalDestinationType>
{
    public void Configure(EntityTypeBuilder<FinalDestinationType> builder)
    {

        // The explicit table name keeps the mapping fixed, whatever the DbSet property is called.
        builder.ToTable("FinalDestinationType");

        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
    }
}
