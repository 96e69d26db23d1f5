/*
 * Configures how ConfirmationTrackingHistory rows map to CONFIRMATIONTRACKINGHISTORY, with a
 * package id, a timestamp and links from the previous and new state to ConfirmationState.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationTrackingHistories;

public class ConfirmationTrackingHistoryTypeConfiguration : IEntityTypeConfiguration<ConfirmationTrackingHistory>
{
    public void Configure(EntityTypeBuilder<ConfirmationTrackingHistory> builder)
    {
        builder.HasKey(e => e.Id).HasName("Index_09A482E7_9FC0_48D5");

        builder.ToTable("CONFIRMATIONTRACKINGHISTORY");

        // Ids use the counter type, so the database numbers each new history row.
        builder.Property(e => e.Id)
            .HasColumnType("counter")
            .HasColumnName("id");
        builder.Property(e => e.NewState).HasColumnName("newstate");
        builder.Property(e => e.PackageId).HasColumnName("packageid");
        builder.Property(e => e.PrevState).HasColumnName("prevstate");
        builder.Property(e => e.TrackingTimestamp).HasColumnName("trackingtimestamp");

        // Each navigation names its own inverse on ConfirmationState, so EF keeps apart the two
        // foreign keys to the same table.
        builder.HasOne(d => d.NewStateNavigation).WithMany(p => p.ConfirmationTrackingHistoryNewStateNavigations)
            .HasForeignKey(d => d.NewState)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_CONFIRMATIONTRACKING_NEWCONFIRMATIONSTATE");

        // PrevState keeps EF's default delete behavior instead of ClientSetNull, so deleting a
        // state can affect rows that reference it as previous differently from rows that reference
        // it as new.
        builder.HasOne(d => d.PrevStateNavigation).WithMany(p => p.ConfirmationTrackingHistoryPrevStateNavigations)
            .HasForeignKey(d => d.PrevState)
            .HasConstraintName("FK_CONFIRMATIONTRACKING_PREVCONFIRMATIONSTATE");
    }
}
