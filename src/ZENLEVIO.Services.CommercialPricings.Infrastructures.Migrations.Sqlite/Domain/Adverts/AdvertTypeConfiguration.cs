/*
 * Maps the migration Advert to the Advert table with an explicit type for each scalar column. The
 * class is internal, yet the assembly scan in SqliteMigrationDbContext still finds it.
 */
using System.Linq.Expressions;
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.Adverts;

internal class AdvertTypeConfiguration : IEntityTypeConfiguration<Advert>
{
    public void Configure(EntityTypeBuilder<Advert> builder)
    {
        builder.ToTable("Advert");
        builder.Property(e => e.Description).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Hash).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Width).HasColumnType("INT");
        builder.Property(e => e.Height).HasColumnType("INT");
        // Deleted defaults to 0 in the database, so an advert saved while Deleted is false is
        // stored as not deleted.
        builder.Property(e => e.Deleted).HasColumnType("bit").HasDefaultValueSql("0");
        builder.Property(e => e.Data).HasColumnType("image");
        builder.Property(e => e.Bitmap).HasColumnType("image");
    }
}
