/*
 * Maps Log to the Logs table and sets store types for its event type, its timestamp and its two
 * text columns.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.Logs;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.Logs;

class LogTypeConfiguration : IEntityTypeConfiguration<Log>
{
    public void Configure(EntityTypeBuilder<Log> builder)
    {

        builder.ToTable("Logs");

        builder.Property(e => e.EventType).HasColumnType("INT");
        // FullText and Message use ntext, which carries no length limit in its type.
        builder.Property(e => e.FullText).HasColumnType("ntext");
        builder.Property(e => e.LogTimestamp).HasColumnType("datetime");
        builder.Property(e => e.Message).HasColumnType("ntext");

    }
}
