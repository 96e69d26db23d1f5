/*
 * Maps the final destination type entity to the FINALDESTINATIONTYPE table with lowercase column
 * names, a named primary key on Id using the counter column type, and Name limited to 255
 * characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.FinalDestinationTypes;

public class FinalDestinationTypeTypeConfiguration : IEntityTypeConfiguration<FinalDestinationType>
{
	public void Configure(EntityTypeBuilder<FinalDestinationType> builder)
	{
		builder.HasKey(e => e.Id).HasName("Index_16E38BE0_6D41_43D6");
		builder.ToTable("FINALDESTINATIONTYPE");
		builder.Property((FinalDestinationType e) => e.Id).HasColumnType("counter").HasColumnName("id");
		builder.Property((FinalDestinationType e) => e.Name).HasMaxLength(255).HasColumnName("name");
	}
}
