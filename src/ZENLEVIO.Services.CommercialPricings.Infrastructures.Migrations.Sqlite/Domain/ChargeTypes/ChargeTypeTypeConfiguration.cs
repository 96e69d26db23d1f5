/*
 * Maps ChargeType to the ChargeType table. Id is INT and ValueGeneratedNever, matching
 * DatabaseGeneratedOption.None on the entity, so keys always come from the inserted rows.
 */
using System.Linq.Expressions;
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.ChargeTypes;

public class ChargeTypeTypeConfiguration : IEntityTypeConfiguration<ChargeType>
{
    public void Configure(EntityTypeBuilder<ChargeType> builder)
    {
        builder.ToTable("ChargeType");
        builder.Property(e => e.Id).HasColumnType("INT").ValueGeneratedNever();
        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
    }
}
