/*
 * Maps an extra service attached to a confirmation onto CONFIRMATIONEXTRASERVICE, one row per
 * confirmation and service pair. The entity subclasses the domain type, hides Charge from mapping
 * and persists two uint columns instead. It also adds navigations to the confirmation and to the
 * service.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ExtraServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationExtraServices;

public class ConfirmationExtraService : global::ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices.ConfirmationExtraService
{
    /// <summary>
    /// Charge is not mapped, and its override only forwards to the base, so only ChargeHigh and
    /// ChargeLow are read from and written to the table.
    /// </summary>
    [NotMapped]
    public override long Charge
    {
        get => base.Charge;
        set => base.Charge = value;
    }

    public uint ChargeHigh { get; set; }
    public uint ChargeLow { get; set; }

    public ConfirmationInformation Confirmation { get; set; }
    public ExtraService Service { get; set; }
}

public class ConfirmationExtraServiceTypeConfiguration : IEntityTypeConfiguration<ConfirmationExtraService>
{
    public void Configure(EntityTypeBuilder<ConfirmationExtraService> builder)
    {
        // The composite key means each service appears at most once per confirmation.
        builder.HasKey(e => new { e.ConfirmationId, e.ServiceId }).HasName("Index_42DE0274_2033_4C83");
        builder.ToTable("CONFIRMATIONEXTRASERVICE");

        builder.Property(e => e.ConfirmationId).HasColumnName("confirmationid");
        builder.Property(e => e.ServiceId).HasColumnName("serviceid");
        builder.Property(e => e.ChargeHigh).HasColumnName("chargeHigh");
        builder.Property(e => e.ChargeLow).HasColumnName("chargeLow");

        // ClientSetNull gives the database constraint no cascade, and EF acts only on dependents
        // it is tracking.
        builder.HasOne(d => d.Confirmation).WithMany(p => p.ConfirmationExtraServices)
            .HasForeignKey(d => d.ConfirmationId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_CONFIRMATIONEXTRASERVICE_CONFIRMATIONINFORMATION1");

        builder.HasOne(d => d.Service).WithMany(p => p.ConfirmationExtraServices)
            .HasForeignKey(d => d.ServiceId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_CONFIRMATIONEXTRASERVICE_EXTRASERVICE");
    }
}
