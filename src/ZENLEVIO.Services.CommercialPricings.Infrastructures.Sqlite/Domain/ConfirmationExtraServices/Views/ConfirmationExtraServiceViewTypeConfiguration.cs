/*
 * Maps a keyless read-only entity onto a view named after the class, listing extra services per
 * confirmation. Without a key EF Core never tracks these rows, so they can be queried but not
 * inserted, updated or deleted through SaveChanges.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationExtraServices.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ConfirmationExtraServices.Views;

public class ConfirmationExtraServiceViewTypeConfiguration : IEntityTypeConfiguration<ConfirmationExtraServiceView>
{
    public void Configure(EntityTypeBuilder<ConfirmationExtraServiceView> builder)
    {
        // nameof keeps the view name equal to the class name, so renaming the class also changes
        // the view that is queried.
        builder.HasNoKey().ToView(nameof(ConfirmationExtraServiceView));

        builder.Property(e => e.Charge)
            .HasColumnType("bigint");

        builder.Property(e => e.ConfirmationId)
            .HasColumnType("INT");

        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");

        // ServiceCode is declared as nvarchar(5), though SQLite does not enforce that length.
        builder.Property(e => e.ServiceCode)
            .HasColumnType("nvarchar(5)");

        builder.Property(e => e.ServiceId)
            .HasColumnType("INT");
    }
}
