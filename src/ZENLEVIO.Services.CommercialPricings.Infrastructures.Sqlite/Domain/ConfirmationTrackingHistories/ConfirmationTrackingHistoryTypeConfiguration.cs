/*
 * Maps each ConfirmationTrackingHistory to its table, sets store types for its state, package and
 * timestamp columns, and ties each row to two rows of one state entity: the state before and the
 * state after.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ConfirmationTrackingHistories;

public class ConfirmationTrackingHistoryTypeConfiguration : IEntityTypeConfiguration<ConfirmationTrackingHistory>
{
    public void Configure(EntityTypeBuilder<ConfirmationTrackingHistory> builder)
    {

        builder.ToTable("ConfirmationTrackingHistory");

        builder.Property(e => e.NewState).HasColumnType("INT");
        builder.Property(e => e.PackageId).HasColumnType("INT");
        builder.Property(e => e.PrevState).HasColumnType("INT");
        builder.Property(e => e.TrackingTimestamp).HasColumnType("datetime");

        // Both foreign keys point at the same principal type, so each navigation pair is named
        // here. ClientSetNull nulls NewState only on tracked rows and adds no database cascade.
        builder.HasOne(d => d.NewStateNavigation).WithMany(p => p.ConfirmationTrackingHistoryNewStateNavigations)
            .HasForeignKey(d => d.NewState)
            .OnDelete(DeleteBehavior.ClientSetNull);
        // With no OnDelete, EF Core chooses the delete behaviour: cascade if PrevState is
        // required, client-side null if it is optional.
        builder.HasOne(d => d.PrevStateNavigation).WithMany(p => p.ConfirmationTrackingHistoryPrevStateNavigations)
            .HasForeignKey(d => d.PrevState);
    }
}
