/*
 * Maps the keyless CountryContinentView to the database view of that name for reading, with
 * explicit store types for its continent and name columns.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.CountryContinents.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Sqlite.Domain.CountryContinents.Views;

public class CountryContinentViewTypeConfiguration : IEntityTypeConfiguration<CountryContinentView>
{
    public void Configure(EntityTypeBuilder<CountryContinentView> builder)
    {

        // Keyless rows are never tracked or saved, and migrations do not create the view.
        builder.HasNoKey().ToView("CountryContinentView");

        builder.Property(e => e.Continent).HasColumnType("INT");
        builder.Property(e => e.CountryName).HasColumnType("nvarchar(255)");
        builder.Property(e => e.Name).HasColumnType("nvarchar(50)");
    }
}
