/*
 * Maps account groups and their many-to-many link to account information records through a join
 * table with no entity class of its own. The join rows are shared-type dictionary entities keyed
 * by group id and information id.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountGroups;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.AccountGroups;

public class AccountGroupTypeConfiguration : IEntityTypeConfiguration<AccountGroup>
{
    public void Configure(EntityTypeBuilder<AccountGroup> builder)
    {
        builder.ToTable("AccountGroup");

        // Under SQLite type affinity these declared types give storage hints only; the 255 length
        // is not enforced.
        builder.Property(e => e.Active)
            .HasColumnType("bit");
        builder.Property(e => e.Lost)
            .HasColumnType("bit");
        builder.Property(e => e.Name)
            .HasColumnType("nvarchar(255)");

        // Neither side cascades deletes: ClientSetNull nulls foreign keys only on join rows EF
        // Core is tracking.
        builder.HasMany(d => d.Information).WithMany(p => p.Groups)
            .UsingEntity<Dictionary<string, object>>(
                "AccountGroupInformationMap",
                r => r.HasOne<AccountInformation>().WithMany()
                    .HasForeignKey("InformationId")
                    .OnDelete(DeleteBehavior.ClientSetNull),
                l => l.HasOne<AccountGroup>().WithMany()
                    .HasForeignKey("GroupId")
                    .OnDelete(DeleteBehavior.ClientSetNull),
                j =>
                {
                    // The composite key allows each group and information pair at most once in the
                    // join table.
                    j.HasKey("GroupId", "InformationId");
                    j.ToTable("AccountGroupInformationMap");
                    // The join keys are typed long in the model but declared as INT columns.
                    j.IndexerProperty<long>("GroupId").HasColumnType("INT");
                    j.IndexerProperty<long>("InformationId").HasColumnType("INT");
                });
    }
}
