/*
 * Maps adverts with two binary image columns, size fields and a soft-delete flag.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.Adverts;

public class AdvertTypeConfiguration : IEntityTypeConfiguration<Advert>
{
    public void Configure(EntityTypeBuilder<Advert> builder)
    {
        builder.ToTable("Advert");

        // Bitmap and Data are binary payloads held in columns declared as image, which SQLite
        // treats as a type name only.
        builder.Property(e => e.Bitmap)
            .HasColumnType("image");
        builder.Property(e => e.Data)
            .HasColumnType("image");
        // Deleted falls back to the database default 0 when an insert leaves it unset.
        builder.Property(e => e.Deleted)
            .HasDefaultValueSql("0")
            .HasColumnType("bit");
        builder.Property(e => e.Description)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.Hash)
            .HasColumnType("nvarchar(255)");
        builder.Property(e => e.Height)
            .HasColumnType("INT");
        builder.Property(e => e.Width)
            .HasColumnType("INT");
    }
}
