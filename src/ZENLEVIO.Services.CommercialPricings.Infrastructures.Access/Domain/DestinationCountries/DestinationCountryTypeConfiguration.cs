/*
 * Maps the destination country entity to the DESTINATIONCOUNTRY table with lowercase column names,
 * a named primary key on Id using the counter column type, and Name capped at 255 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.DestinationCountries;

public class DestinationCountryTypeConfiguration : IEntityTypeConfiguration<DestinationCountry>
{
	public void Configure(EntityTypeBuilder<DestinationCountry> builder)
	{
		builder.HasKey(e => e.Id).HasName("Index_B753C11E_8914_4399");
		builder.ToTable("DESTINATIONCOUNTRY");
		builder.Property((DestinationCountry e) => e.Id).HasColumnType("counter").HasColumnName("id");
		builder.Property((DestinationCountry e) => e.Name).HasMaxLength(255).HasColumnName("name");
	}
}
