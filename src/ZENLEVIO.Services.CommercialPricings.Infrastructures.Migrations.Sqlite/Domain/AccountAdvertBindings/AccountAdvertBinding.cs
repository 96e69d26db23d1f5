/*
 * Subclasses the domain account–advert binding for the migration model. Id is taken from the
 * caller instead of being generated by the database, and the Account and Advert navigations are
 * unmapped, so EF Core builds no relationship through them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.Adverts;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.AccountAdvertBindings;

public class AccountAdvertBinding : ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings.AccountAdvertBinding
{
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }
    [NotMapped]
    public override AccountInformation Account { get; set; }
    [NotMapped]
    public override Advert Advert { get; set; }
}
