/*
 * Configures the domain Log type directly for the Logs table, fixing its column types: EventType
 * as INT, FullText and Message as ntext, and LogTimestamp as datetime.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.Logs;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.Logs;

internal class LogTypeConfiguration : IEntityTypeConfiguration<Log>
{
	public void Configure(EntityTypeBuilder<Log> builder)
	{
		builder.ToTable<Log>("Logs");
		builder.Property((Log e) => e.EventType).HasColumnType("INT");
		builder.Property((Log e) => e.FullText).HasColumnType("ntext");
		builder.Property((Log e) => e.LogTimestamp).HasColumnType("datetime");
		builder.Property((Log e) => e.Message).HasColumnType("ntext");
	}
}
