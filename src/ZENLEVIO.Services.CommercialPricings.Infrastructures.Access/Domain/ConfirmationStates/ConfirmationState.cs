/*
 * Maps tracking states onto CONFIRMATIONSTATE with a database-numbered id, a three-character code,
 * names and post-office details. The two collections are the inverse sides of the two state
 * foreign keys configured on ConfirmationTrackingHistory.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationTrackingHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationStates;

public class ConfirmationState : global::ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates.ConfirmationState
{
    /// <summary>
    /// Separate collections are needed because a history row references a state twice, once as its
    /// new state and once as its previous one.
    /// </summary>
    public ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryNewStateNavigations { get; set; }
    public ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryPrevStateNavigations { get; set; }
}

public class ConfirmationStateTypeConfiguration : IEntityTypeConfiguration<ConfirmationState>
{
    public void Configure(EntityTypeBuilder<ConfirmationState> builder)
    {
        builder.HasKey(e => e.Id).HasName("Index_6ECF4881_F6B6_496D");

        builder.ToTable("CONFIRMATIONSTATE");

        // The counter type lets the database assign ids.
        builder.Property(e => e.Id)
            .HasColumnType("counter")
            .HasColumnName("id");
        builder.Property(e => e.Code).HasMaxLength(3).HasColumnName("code");
        builder.Property(e => e.Name).HasMaxLength(255).HasColumnName("name");
        builder.Property(e => e.PostalOfficeName).HasMaxLength(31).HasColumnName("postalofficename");
        builder.Property(e => e.ReceipientName).HasMaxLength(20).HasColumnName("receipientname");
    }
}
