/*
 * Migration-side Advert whose Id comes from the caller rather than the database. Its
 * AccountAdvertBindings collection is unmapped, so EF Core creates no relationship from adverts to
 * bindings.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.Adverts;

public class Advert : ZENLEVIO.Services.CommercialPricings.Domain.Adverts.Advert
{
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }
    [NotMapped]
    public override ICollection<AccountAdvertBinding> AccountAdvertBindings { get => base.AccountAdvertBindings; set => base.AccountAdvertBindings = value; }
}
