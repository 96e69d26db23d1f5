/*
 * An account that charges are booked against. It carries a number, a name, a level, active and
 * lost flags, a required charge type through ChargeTypeId, and an optional charge with a flag
 * marking it as a rebate. Confirmations, manual accounting entries and transactions each refer to
 * up to three accounts, so each of them gets three inverse collections here, one per account slot.
 * Every collection starts as an empty list, so a new instance never exposes null collections.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.CommercialPricings.Domain.AccountGroups;
using ZENLEVIO.Services.CommercialPricings.Domain.ChargeTypes;
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationInformations;
using ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;
using ZENLEVIO.Services.CommercialPricings.Domain.TransactionHistories;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.AccountInformations;

public class AccountInformation : EntityBase
{
    public virtual long Id { get; set; }
    public string? AccountNumber { get; set; }
    public string? Name { get; set; }
    public int AccountLevel { get; set; }
    public bool Active { get; set; }
    public bool Lost { get; set; }
    public long ChargeTypeId { get; set; }
    /// <summary>
    /// May be null. In the migration tests one account arrives with (1L &lt;&lt; 32) + 5 =
    /// 4294967301 and the other keeps null.
    /// </summary>
    public virtual long? Charge { get; set; }
    public long? SenderAddressId { get; set; }
    public bool ChargeIsRebate { get; set; }

    /// <summary>
    /// null! only suppresses the nullable warning; the property stays null until something assigns
    /// it.
    /// </summary>
    public virtual ChargeType ChargeType { get; set; } = null!;
    public virtual ICollection<AccountAdvertBinding> AccountAdvertBindings { get; set; } = new List<AccountAdvertBinding>();
    /// <summary>
    /// The Account1s, Account2s and Account3s collections are the inverses of Account1, Account2
    /// and Account3 on ConfirmationInformation. The manual accounting and transaction history
    /// collections below follow the same pattern.
    /// </summary>
    public virtual ICollection<ConfirmationInformation> ConfirmationInformationAccount1s { get; set; } = new List<ConfirmationInformation>();
    public virtual ICollection<ConfirmationInformation> ConfirmationInformationAccount2s { get; set; } = new List<ConfirmationInformation>();
    public virtual ICollection<ConfirmationInformation> ConfirmationInformationAccount3s { get; set; } = new List<ConfirmationInformation>();
    public virtual ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount1s { get; set; } = new List<ManuallyAccountingHistory>();
    public virtual ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount2s { get; set; } = new List<ManuallyAccountingHistory>();
    public virtual ICollection<ManuallyAccountingHistory> ManuallyAccountingHistoryAccount3s { get; set; } = new List<ManuallyAccountingHistory>();
    public virtual ICollection<TransactionHistory> TransactionHistoryAccount1s { get; set; } = new List<TransactionHistory>();
    public virtual ICollection<TransactionHistory> TransactionHistoryAccount2s { get; set; } = new List<TransactionHistory>();
    public virtual ICollection<TransactionHistory> TransactionHistoryAccount3s { get; set; } = new List<TransactionHistory>();
    public virtual ICollection<AccountGroup> Groups { get; set; } = new List<AccountGroup>();
}
