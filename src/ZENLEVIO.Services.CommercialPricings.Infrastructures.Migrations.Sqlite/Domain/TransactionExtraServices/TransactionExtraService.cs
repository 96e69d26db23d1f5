/*
 * Maps the domain TransactionExtraService join entity onto a TransactionExtraService table for
 * migration. Both navigations, to the transaction and to the service, are unmapped, so rows link
 * only by their raw ids. The configuration adds a composite key and column types for the ids and
 * the two money-like values.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ExtraServices;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.TransactionExtraServices;

public class TransactionExtraService : DomainModel.TransactionExtraService
{
    /// <summary>
    /// With Transaction and Service excluded, EF Core adds no foreign key, so a ServiceId with no
    /// matching ExtraService row is not rejected here.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override TransactionHistory Transaction { get => base.Transaction; set => base.Transaction = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ExtraService Service { get => base.Service; set => base.Service = value; }
}

public class TransactionExtraServiceTypeConfiguration : IEntityTypeConfiguration<TransactionExtraService>
{
    public void Configure(EntityTypeBuilder<TransactionExtraService> builder)
    {
        // The key is the pair (TransactionId, ServiceId), so a service can appear once per
        // transaction; inserting (7, 3) twice breaks the key.
        builder.HasKey(e => new { e.TransactionId, e.ServiceId });

        builder.ToTable("TransactionExtraService");

        // INT gives INTEGER affinity, which stores values of up to eight bytes in SQLite.
        builder.Property(e => e.TransactionId)
            .HasColumnType("INT");
        builder.Property(e => e.ServiceId)
            .HasColumnType("INT");
        builder.Property(e => e.ItemValue)
            .HasColumnType("bigint");
        builder.Property(e => e.Charge)
            .HasColumnType("bigint");
    }
}
