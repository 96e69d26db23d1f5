/*
 * This is the Access-side account entity. It removes the base Charge and Groups from the mapping,
 * stores the charge as two unsigned columns, and adds navigations to its charge type. It also
 * holds three parallel collections each of manual accounting histories, transaction histories and
 * confirmation informations, plus its advert bindings. EF Core sees only the members mapped here
 * and in the type configuration.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ChargeTypes;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;
using System.Collections.Generic;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;

public class AccountInformation : ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations.AccountInformation
{
    /// <summary>
    /// Charge is excluded from the mapping, so EF Core never reads or writes it. Only ChargeHigh
    /// and ChargeLow reach the table.
    /// </summary>
    [NotMapped]
    public override long? Charge { get => base.Charge; set => base.Charge = value; }

    /// <summary>
    /// Each half holds 32 bits, so together they span as many bits as the long Charge.
    /// </summary>
    public uint? ChargeHigh { get; set; }

    public uint? ChargeLow { get; set; }

    /// <summary>
    /// null! suppresses the nullable warning. The value stays null until EF Core loads or fixes up
    /// the related ChargeType.
    /// </summary>
    public ChargeType ChargeType { get; set; } = null!;

    /// <summary>
    /// Excluded so EF Core does not try to build a relation to the domain AccountGroup type.
    /// </summary>
    [NotMapped]
    public override ICollection<ZENLEVIO.Services.CommercialPricings.Domain.AccountGroups.AccountGroup> Groups { get => base.Groups; set => base.Groups = value; }

    /// <summary>
    /// Starting as empty lists lets code add related items without null checks. EF Core fills these
    /// when related rows are loaded.
    /// </summary>
    public ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount1s { get; set; } = new List<ManuallyAccountingHistory>();

    public ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount2s { get; set; } = new List<ManuallyAccountingHistory>();

    public ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount3s { get; set; } = new List<ManuallyAccountingHistory>();

    public ICollection<TransactionHistory> TransactionHistoryAccount1s { get; set; } = new List<TransactionHistory>();

    public ICollection<TransactionHistory> TransactionHistoryAccount2s { get; set; } = new List<TransactionHistory>();

    public ICollection<TransactionHistory> TransactionHistoryAccount3s { get; set; } = new List<TransactionHistory>();

    public ICollection<ConfirmationInformation> ConfirmationInformationAccount1s { get; set; } = new List<ConfirmationInformation>();

    public ICollection<ConfirmationInformation> ConfirmationInformationAccount2s { get; set; } = new List<ConfirmationInformation>();

    public ICollection<ConfirmationInformation> ConfirmationInformationAccount3s { get; set; } = new List<ConfirmationInformation>();

    /// <summary>
    /// Inverse side of AccountAdvertBinding.Account.
    /// </summary>
    public ICollection<AccountAdvertBinding> AccountAdvertBindings { get; set; } = new List<AccountAdvertBinding>();
}
