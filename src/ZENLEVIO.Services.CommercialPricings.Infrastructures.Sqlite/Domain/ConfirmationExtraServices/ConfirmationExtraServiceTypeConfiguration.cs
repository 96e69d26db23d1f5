/*
 * Maps the ConfirmationExtraService entity onto its table. It sets a two-column key and the column
 * store types, and links each row to one confirmation and one service.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ConfirmationExtraServices;

public class ConfirmationExtraServiceTypeConfiguration : 
    IEntityTypeConfiguration<ConfirmationExtraService>
{
    public void Configure(
        EntityTypeBuilder<ConfirmationExtraService> builder)
    {
        // Composite key: each (ConfirmationId, ServiceId) pair identifies one row. For example,
        // service 3 can be attached to confirmation 7 only once.
        builder.HasKey(e => new { e.ConfirmationId, e.ServiceId });

        builder.ToTable("ConfirmationExtraService");

        builder.Property(e => e.ConfirmationId).HasColumnType("INT");
        builder.Property(e => e.ServiceId).HasColumnType("INT");
        builder.Property(e => e.Charge).HasColumnType("bigint");

        // With ClientSetNull, deleting a principal does not cascade. Instead, EF Core nulls this
        // foreign key on dependents it has loaded.
        builder.HasOne(d => d.Confirmation).WithMany(p => p.ConfirmationExtraServices)
            .HasForeignKey(d => d.ConfirmationId)
            .OnDelete(DeleteBehavior.ClientSetNull);

        builder.HasOne(d => d.Service).WithMany(p => p.ConfirmationExtraServices)
            .HasForeignKey(d => d.ServiceId)
            .OnDelete(DeleteBehavior.ClientSetNull);
    }
}
