/*
 * Maps ChargeType to the CHARGETYPE table and adds an empty AccountInformations collection as the
 * inverse navigation. ChargeTypeTypeConfiguration names the key constraint and the columns.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ChargeTypes;

public class ChargeType : global::ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes.ChargeType
{
    public ICollection<AccountInformation> AccountInformations { get; set; } = new List<AccountInformation>();
}

public class ChargeTypeTypeConfiguration : IEntityTypeConfiguration<ChargeType>
{
    public void Configure(EntityTypeBuilder<ChargeType> builder)
    {
        builder.HasKey(e => e.Id).HasName("Index_66D23908_89A0_4CB1");

        builder.ToTable("CHARGETYPE");

        // Neither EF nor the database generates ids here, so code inserting a charge type must set
        // Id itself.
        builder.Property(e => e.Id)
            .ValueGeneratedNever()
            .HasColumnName("id");
        builder.Property(e => e.Name).HasMaxLength(255).HasColumnName("name");
    }
}
