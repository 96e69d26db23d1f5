/*
 * Maps the keyless TransactionExtraServiceView type onto a database view of the same name. It sets
 * store types for the transaction and service ids, the amounts, and the service's name and code.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionExtraServices.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.TransactionExtraServices.Views;

public class TransactionExtraServiceViewTypeConfiguration : IEntityTypeConfiguration<TransactionExtraServiceView>
{
    public void Configure(EntityTypeBuilder<TransactionExtraServiceView> builder)
    {
        // Keyless types are query-only: EF Core never saves them, and no other entity can point at
        // them through a navigation.
        builder.HasNoKey()
            .ToView("TransactionExtraServiceView");

        builder.Property(e => e.Charge).HasColumnType("bigint");

        builder.Property(e => e.ItemValue).HasColumnType("bigint");

        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");

        builder.Property(e => e.ServiceCode).HasColumnType("nvarchar(5)");

        builder.Property(e => e.ServiceId).HasColumnType("INT");

        builder.Property(e => e.TransactionId).HasColumnType("INT");
    }
}
