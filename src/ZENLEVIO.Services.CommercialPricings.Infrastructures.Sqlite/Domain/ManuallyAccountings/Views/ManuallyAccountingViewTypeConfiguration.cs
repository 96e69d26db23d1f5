/*
 * Maps the keyless ManuallyAccountingView type onto an existing database view and fixes a store
 * type for each of its columns. EF Core calls Configure once while it builds the model. Queries
 * against this type then return the view's rows as read-only results that the change tracker never
 * tracks or saves.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountings.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.ManuallyAccountings.Views;

public class ManuallyAccountingViewTypeConfiguration : IEntityTypeConfiguration<ManuallyAccountingView>
{
    public void Configure(EntityTypeBuilder<ManuallyAccountingView> builder)
    {
        // HasNoKey is required because the view has no primary key. ToView also keeps migrations
        // from creating or altering the view, so the view's SQL is defined outside this model.
        builder
            .HasNoKey()
            .ToView("ManuallyAccountingView");

        builder.Property(e => e.Acc1Name).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Acc1Number).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Acc2Name).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Acc2Number).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Acc3Name).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Acc3Number).HasColumnType("nvarchar(255)");

        builder.Property(e => e.Account1Id).HasColumnType("INT");

        builder.Property(e => e.Account2Id).HasColumnType("INT");

        builder.Property(e => e.Account3Id).HasColumnType("INT");

        builder.Property(e => e.AccountingTimestamp).HasColumnType("datetime");

        builder.Property(e => e.Carrier).HasColumnType("smallint");

        builder.Property(e => e.Description).HasColumnType("nvarchar(255)");

        builder.Property(e => e.IsVoid).HasColumnType("bit");

        builder.Property(e => e.Notes).HasColumnType("nvarchar(255)");

        builder.Property(e => e.ReferenceId).HasColumnType("nvarchar(255)");

        builder.Property(e => e.TotalAmount).HasColumnType("bigint");
    }
}
