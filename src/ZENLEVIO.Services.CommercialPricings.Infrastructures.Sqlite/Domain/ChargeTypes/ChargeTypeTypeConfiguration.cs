/*
 * Maps charge types, whose keys are supplied by the application, not generated by the database.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ChargeTypes;

public class ChargeTypeTypeConfiguration : IEntityTypeConfiguration<ChargeType>
{
    public void Configure(EntityTypeBuilder<ChargeType> builder)
    {
        builder.ToTable("ChargeType");

        // ValueGeneratedNever means every new ChargeType needs an explicit Id before saving, or
        // inserts collide on the default 0.
        builder.Property(e => e.Id)
            .ValueGeneratedNever()
            .HasColumnType("INT");
        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");
    }
}
