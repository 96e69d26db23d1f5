/*
 * Maps the transaction extra-service entity onto the TRANSACTIONEXTRASERVICE table, keyed by
 * transaction id and service id together, and links it to both parents without a database cascade
 * on delete.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionExtraServices;

public class TransactionExtraServiceTypeConfiguration : IEntityTypeConfiguration<TransactionExtraService>
{
    public void Configure(EntityTypeBuilder<TransactionExtraService> builder)
    {
        // A transaction can hold each service only once, so saving a duplicate transaction and
        // service pair fails.
        builder.HasKey(e => new { e.TransactionId, e.ServiceId })
            .HasName("Index_1F85E89F_8D99_456E");

        builder.ToTable("TRANSACTIONEXTRASERVICE");

        builder.Property(e => e.TransactionId)
            .HasColumnName("transactionid");
        builder.Property(e => e.ServiceId)
            .HasColumnName("serviceid");
        // Only the uint High/Low properties get columns, since Charge and ItemValue are marked
        // NotMapped on the entity.
        builder.Property(e => e.ChargeHigh)
            .HasColumnName("chargeHigh");
        builder.Property(e => e.ChargeLow)
            .HasColumnName("chargeLow");
        builder.Property(e => e.ItemValueHigh)
            .HasColumnName("itemvalueHigh");
        builder.Property(e => e.ItemValueLow)
            .HasColumnName("itemvalueLow");

        // ClientSetNull asks the database for no cascade; when a parent is deleted, EF instead
        // tries to null the foreign key on tracked dependents.
        builder.HasOne(d => d.Service).WithMany(p => p.TransactionExtraServices)
            .HasForeignKey(d => d.ServiceId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TRANSACTIONEXTRASERVICE_EXTRASERVICE");

        builder.HasOne(d => d.Transaction).WithMany(p => p.TransactionExtraServices)
            .HasForeignKey(d => d.TransactionId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TRANSACTIONEXTRASERVICE_TRANSACTIONHISTORY");
    }
}
