/*
 * Migration-side ChargeType with a caller-supplied Id and an unmapped AccountInformations
 * collection, so accounts are tied to a charge type only through their ChargeTypeId column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.ChargeTypes;

public class ChargeType : ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes.ChargeType
{
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }
    [NotMapped]
    public override ICollection<AccountInformation> AccountInformations { get => base.AccountInformations; set => base.AccountInformations = value; }
}
