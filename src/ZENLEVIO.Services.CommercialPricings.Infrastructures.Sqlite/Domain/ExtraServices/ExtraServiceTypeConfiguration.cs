/*
 * Maps ExtraService to the ExtraService table with explicit store types for its Name and
 * ServiceCode text columns.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ExtraServices;

public class ExtraServiceTypeConfiguration : IEntityTypeConfiguration<ExtraService>
{
    public void Configure(EntityTypeBuilder<ExtraService> builder)
    {

        builder.ToTable("ExtraService");

        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
        // ServiceCode is declared five characters wide, but EF itself does not reject longer
        // values.
        builder.Property(e => e.ServiceCode).HasColumnType("nvarchar(5)");
    }
}
