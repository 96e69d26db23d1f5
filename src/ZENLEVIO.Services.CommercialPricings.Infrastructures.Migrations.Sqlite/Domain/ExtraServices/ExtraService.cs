/*
 * Maps the domain ExtraService onto an ExtraService table for migration. The Id is taken as
 * supplied, and both join collections, to transaction and confirmation extra services, are
 * excluded so no relationships are modeled. The configuration fixes the table name and text column
 * types for Name and ServiceCode.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.ExtraServices;

public class ExtraService : DomainModel.ExtraService
{
    /// <summary>
    /// Ids are inserted as given, not generated, so rows that refer to a service by ServiceId keep
    /// pointing at it.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    /// <summary>
    /// Excluding both collections leaves the ExtraService row with no navigations, so join rows are
    /// linked only through their raw ServiceId values.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<TransactionExtraService> TransactionExtraServices { get => base.TransactionExtraServices; set => base.TransactionExtraServices = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<ConfirmationExtraService> ConfirmationExtraServices { get => base.ConfirmationExtraServices; set => base.ConfirmationExtraServices = value; }
}

public class ExtraServiceTypeConfiguration : IEntityTypeConfiguration<ExtraService>
{
    public void Configure(EntityTypeBuilder<ExtraService> builder)
    {
        builder.ToTable("ExtraService");

        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");
        // SQLite gives nvarchar(5) TEXT affinity and ignores the length, so a code longer than
        // five characters is still accepted.
        builder.Property(e => e.ServiceCode)
            .HasColumnType("nvarchar(5)");
    }
}
