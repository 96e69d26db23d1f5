/*
 * Maps the manual accounting history entity to the MANUALLYACCOUNTINGHISTORY table with lowercase
 * column names, and links it to account information through three separate foreign keys, each with
 * its own inverse collection and named constraint.
 */
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistoryTypeConfiguration : IEntityTypeConfiguration<ManuallyAccountingHistory>
{
	public void Configure(EntityTypeBuilder<ManuallyAccountingHistory> builder)
	{
		builder.HasKey(e => e.Id).HasName("Index_FB62F490_ADFC_41EA");
		builder.ToTable("MANUALLYACCOUNTINGHISTORY");
		// The key uses the counter column type and a named primary key constraint.
		builder.Property((ManuallyAccountingHistory e) => e.Id).HasColumnType("counter").HasColumnName("id");
		builder.Property((ManuallyAccountingHistory e) => e.Account1Id).HasColumnName("account1id");
		builder.Property((ManuallyAccountingHistory e) => e.Account2Id).HasColumnName("account2id");
		builder.Property((ManuallyAccountingHistory e) => e.Account3Id).HasColumnName("account3id");
		builder.Property((ManuallyAccountingHistory e) => e.Description).HasMaxLength(255).HasColumnName("description");
		// Description, ReferenceId and Notes are each capped at 255 characters.
		builder.Property((ManuallyAccountingHistory e) => e.ReferenceId).HasMaxLength(255).HasColumnName("referenceId");
		builder.Property((ManuallyAccountingHistory e) => e.Notes).HasMaxLength(255).HasColumnName("notes");
		builder.Property((ManuallyAccountingHistory e) => e.IsVoid).HasColumnType("bit").HasColumnName("isvoid");
		builder.Property((ManuallyAccountingHistory e) => e.Carrier).HasColumnName("carrier");
		// The total amount is split over a high and a low column; ManuallyAccountingHistoryService
		// rebuilds them into one long when reading.
		builder.Property((ManuallyAccountingHistory e) => e.TotalAmountHigh).HasColumnName("totalamountHigh");
		builder.Property((ManuallyAccountingHistory e) => e.TotalAmountLow).HasColumnName("totalamountLow");
		builder.Property((ManuallyAccountingHistory e) => e.AccountingTimestamp).HasColumnName("accountingtimestamp");
		// Only Account1 sets ClientSetNull: deleting a tracked account nulls this foreign key on
		// tracked rows rather than cascading.
		builder.HasOne<AccountInformation>((ManuallyAccountingHistory d) => d.Account1).WithMany((AccountInformation p) => p.ManuallyAccountingHistoryAccount1s).HasForeignKey((ManuallyAccountingHistory d) => d.Account1Id)
			.OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_MANUALLYACCOUNTINGHISTORY_ACCOUNTINFORMATION_1");
		// Account2 and Account3 leave delete behavior to the EF Core default, which depends on
		// whether their foreign key property is nullable.
		builder.HasOne<AccountInformation>((ManuallyAccountingHistory d) => d.Account2).WithMany((AccountInformation p) => p.ManuallyAccountingHistoryAccount2s).HasForeignKey((ManuallyAccountingHistory d) => d.Account2Id).HasConstraintName("FK_MANUALLYACCOUNTINGHISTORY_ACCOUNTINFORMATION_2");
		builder.HasOne<AccountInformation>((ManuallyAccountingHistory d) => d.Account3).WithMany((AccountInformation p) => p.ManuallyAccountingHistoryAccount3s).HasForeignKey((ManuallyAccountingHistory d) => d.Account3Id).HasConstraintName("FK_MANUALLYACCOUNTINGHISTORY_ACCOUNTINFORMATION_3");
	}
}
