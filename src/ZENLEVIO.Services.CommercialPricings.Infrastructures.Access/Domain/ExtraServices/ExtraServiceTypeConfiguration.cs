/*
 * Maps the extra service entity to the EXTRASERVICE table with lowercase column names: a named
 * primary key on Id using the counter column type, Name up to 255 characters and ServiceCode up to
 * 5.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ExtraServices;

public class ExtraServiceTypeConfiguration : IEntityTypeConfiguration<ExtraService>
{
	public void Configure(EntityTypeBuilder<ExtraService> builder)
	{
		builder.HasKey(e => e.Id).HasName("Index_11CA9419_1943_409E");
		builder.ToTable("EXTRASERVICE");
		builder.Property((ExtraService e) => e.Id).HasColumnType("counter").HasColumnName("id");
		builder.Property((ExtraService e) => e.Name).HasMaxLength(255).HasColumnName("name");
		builder.Property((ExtraService e) => e.ServiceCode).HasMaxLength(5).HasColumnName("servicecode");
	}
}
