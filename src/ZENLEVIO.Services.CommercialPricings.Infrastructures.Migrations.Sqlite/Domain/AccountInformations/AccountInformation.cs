/*
 * Migration-side AccountInformation that keeps the domain's scalar properties but unmaps every
 * navigation, so EF Core creates the table without relationships to charge types, confirmations,
 * histories, bindings or groups. Each override only forwards to the base property, so values set
 * through this class are the ones the domain type sees.
 */
using System.ComponentModel.DataAnnotations.Schema;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountGroups;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.AccountInformations;

public class AccountInformation : ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations.AccountInformation
{
    /// <summary>
    /// Id is never generated by the database, so every row must carry its key from the data being
    /// migrated, and a repeated Id collides when tracked or inserted.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }
    [NotMapped]
    public override ICollection<AccountAdvertBinding> AccountAdvertBindings { get => base.AccountAdvertBindings; set => base.AccountAdvertBindings = value; }
    /// <summary>
    /// ChargeType is unmapped while ChargeTypeId stays mapped as INT, so the link to a charge type
    /// survives only as a plain number.
    /// </summary>
    [NotMapped]
    public override ChargeType ChargeType { get => base.ChargeType; set => base.ChargeType = value; }
    /// <summary>
    /// The Account1s, Account2s and Account3s collections come in threes for confirmations, manual
    /// accounting and transactions; all nine are unmapped, so EF Core infers no inverse navigation
    /// or foreign key for any of them.
    /// </summary>
    [NotMapped]
    public override ICollection<ConfirmationInformation> ConfirmationInformationAccount1s { get => base.ConfirmationInformationAccount1s; set => base.ConfirmationInformationAccount1s = value; }
    [NotMapped]
    public override ICollection<ConfirmationInformation> ConfirmationInformationAccount2s { get => base.ConfirmationInformationAccount2s; set => base.ConfirmationInformationAccount2s = value; }
    [NotMapped]
    public override ICollection<ConfirmationInformation> ConfirmationInformationAccount3s { get => base.ConfirmationInformationAccount3s; set => base.ConfirmationInformationAccount3s = value; }
    [NotMapped]
    public override ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount1s { get => base.ManuallyAccountingHistoryAccount1s; set => base.ManuallyAccountingHistoryAccount1s = value; }
    [NotMapped]
    public override ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount2s { get => base.ManuallyAccountingHistoryAccount2s; set => base.ManuallyAccountingHistoryAccount2s = value; }
    [NotMapped]
    public override ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount3s { get => base.ManuallyAccountingHistoryAccount3s; set => base.ManuallyAccountingHistoryAccount3s = value; }
    [NotMapped]
    public override ICollection<TransactionHistory> TransactionHistoryAccount1s { get => base.TransactionHistoryAccount1s; set => base.TransactionHistoryAccount1s = value; }
    [NotMapped]
    public override ICollection<TransactionHistory> TransactionHistoryAccount2s { get => base.TransactionHistoryAccount2s; set => base.TransactionHistoryAccount2s = value; }
    [NotMapped]
    public override ICollection<TransactionHistory> TransactionHistoryAccount3s { get => base.TransactionHistoryAccount3s; set => base.TransactionHistoryAccount3s = value; }
    /// <summary>
    /// Groups is unmapped as well, so no link table or relationship to AccountGroup enters this
    /// model.
    /// </summary>
    [NotMapped]
    public override ICollection<AccountGroup> Groups { get => base.Groups; set => base.Groups = value; }
}
