/*
 * Maps the ConfirmationState entity to its table and fixes its string column types. Its key comes
 * from EF Core conventions, and its link from ConfirmationInformation is configured on that side
 * as CurrentTrackingState.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ConfirmationStates;

public class ConfirmationStateTypeConfiguration : 
    IEntityTypeConfiguration<ConfirmationState>
{
    public void Configure(
        EntityTypeBuilder<ConfirmationState> builder)
    {
        builder.ToTable("ConfirmationState");

        builder.Property(e => e.Code).HasColumnType("nvarchar(3)");
        builder.Property(e => e.Name).HasColumnType("nvarchar(255)");
        builder.Property(e => e.PostalOfficeName).HasColumnType("nvarchar(31)");
        builder.Property(e => e.ReceipientName).HasColumnType("nvarchar(20)");
    }
}
