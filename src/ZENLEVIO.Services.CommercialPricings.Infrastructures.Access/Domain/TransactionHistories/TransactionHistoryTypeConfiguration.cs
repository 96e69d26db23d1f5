/*
 * Maps the transaction history entity onto the TRANSACTIONHISTORY table, giving each property an
 * explicit lowercase column name. Seven values are each stored as a High and Low column pair.
 * Foreign keys link it to three account slots, a destination country and a final destination type.
 * Apart from Id and the three flags, column types come from EF Core conventions and the provider;
 * only the strings get length limits.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.DestinationCountries;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.FinalDestinationTypes;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Domain.TransactionHistories;

public class TransactionHistoryTypeConfiguration : IEntityTypeConfiguration<TransactionHistory>
{
    public void Configure(EntityTypeBuilder<TransactionHistory> builder)
    {
        // The key name is fixed so the model uses that exact index name instead of one EF would
        // generate.
        builder.HasKey(e => e.Id)
            .HasName("Index_DBE2E278_2139_47C6");

        builder.ToTable("TRANSACTIONHISTORY");

        // counter is the Jet/Access SQL auto-numbering type, so the database assigns Id when a row
        // is inserted.
        builder.Property(e => e.Id)
            .HasColumnType("counter")
            .HasColumnName("id");
        builder.Property(e => e.Account1Id)
            .HasColumnName("account1id");
        builder.Property(e => e.Account2Id)
            .HasColumnName("account2id");
        builder.Property(e => e.Account3Id)
            .HasColumnName("account3id");
        // bit is the Access Yes/No type, used here for the two IsRebate flags and IsVoid.
        builder.Property(e => e.AccountChargeIsRebate)
            .HasColumnType("bit")
            .HasColumnName("accountchargeisrebate");
        // Like every High/Low pair below, these two columns are mapped separately, and nothing in
        // this configuration combines them into one value.
        builder.Property(e => e.AscendingRegHigh)
            .HasColumnName("ascendingregHigh");
        builder.Property(e => e.AscendingRegLow)
            .HasColumnName("ascendingregLow");
        builder.Property(e => e.BaseRateHigh)
            .HasColumnName("baserateHigh");
        builder.Property(e => e.BaseRateLow)
            .HasColumnName("baserateLow");
        builder.Property(e => e.Carrier)
            .HasColumnName("carrier");
        builder.Property(e => e.DescendingRegHigh)
            .HasColumnName("descendingregHigh");
        builder.Property(e => e.DescendingRegLow)
            .HasColumnName("descendingregLow");
        builder.Property(e => e.DestinationCountryId)
            .HasColumnName("destinationcountryid");
        // ExtraServiceCount is a plain column, and this configuration does not tie it to the
        // TransactionExtraServices rows.
        builder.Property(e => e.ExtraServiceCount)
            .HasColumnName("extraservicecount");
        builder.Property(e => e.FinalDestinationTypeId)
            .HasColumnName("finaldestinationtypeid");
        builder.Property(e => e.HandlingChargeHigh)
            .HasColumnName("handlingchargeHigh");
        builder.Property(e => e.HandlingChargeLow)
            .HasColumnName("handlingchargeLow");
        builder.Property(e => e.HandlingChargeIsRebate)
            .HasColumnType("bit")
            .HasColumnName("handlingchargeisrebate");
        builder.Property(e => e.IsVoid)
            .HasColumnType("bit")
            .HasColumnName("isvoid");
        builder.Property(e => e.Length)
            .HasColumnName("length");
        builder.Property(e => e.MailingDate)
            .HasColumnName("mailingdate");
        // MeterId, Notes, ProductDisplayName and ReferenceId are capped at 255 characters, the
        // Access short-text maximum.
        builder.Property(e => e.MeterId)
            .HasColumnName("meterid")
            .HasMaxLength(255);
        builder.Property(e => e.Notes)
            .HasColumnName("notes")
            .HasMaxLength(255);
        builder.Property(e => e.PieceCount)
            .HasColumnName("piececount");
        builder.Property(e => e.ProductDisplayName)
            .HasColumnName("productdisplayname")
            .HasMaxLength(255);
        builder.Property(e => e.RateCategory)
            .HasColumnName("ratecategory");
        builder.Property(e => e.ReferenceId)
            .HasColumnName("referenceid")
            .HasMaxLength(255);
        builder.Property(e => e.Thickness)
            .HasColumnName("thickness");
        builder.Property(e => e.TotalAccountChargeHigh)
            .HasColumnName("totalaccountchargeHigh");
        builder.Property(e => e.TotalAccountChargeLow)
            .HasColumnName("totalaccountchargeLow");
        builder.Property(e => e.TotalExtraServicesHigh)
            .HasColumnName("totalextraservicesHigh");
        builder.Property(e => e.TotalExtraServicesLow)
            .HasColumnName("totalextraservicesLow");
        builder.Property(e => e.TotalPostageHigh)
            .HasColumnName("totalpostageHigh");
        builder.Property(e => e.TotalPostageLow)
            .HasColumnName("totalpostageLow");
        builder.Property(e => e.TransactionTimestamp)
            .HasColumnName("transactiontimestamp");
        // UserName has a tighter 50-character cap than the other strings.
        builder.Property(e => e.UserName)
            .HasColumnName("username")
            .HasMaxLength(50);
        builder.Property(e => e.Weight)
            .HasColumnName("weight");
        builder.Property(e => e.Width)
            .HasColumnName("width");

        // AccountInformation keeps a separate collection for each account slot. Pairing each
        // navigation with its own inverse keeps EF from merging the three relationships into one.
        builder.HasOne(d => d.Account1).WithMany(p => p.TransactionHistoryAccount1s)
            .HasForeignKey(d => d.Account1Id)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TRANSACTION_ACCOUNTINFORMATION_1");

        // No OnDelete is set here or for Account3, so these two take EF Core's default:
        // ClientSetNull when the foreign key is nullable and Cascade when it is required. That can
        // differ from Account1's explicit rule.
        builder.HasOne(d => d.Account2).WithMany(p => p.TransactionHistoryAccount2s)
            .HasForeignKey(d => d.Account2Id)
            .HasConstraintName("FK_TRANSACTION_ACCOUNTINFORMATION_2");

        builder.HasOne(d => d.Account3).WithMany(p => p.TransactionHistoryAccount3s)
            .HasForeignKey(d => d.Account3Id)
            .HasConstraintName("FK_TRANSACTION_ACCOUNTINFORMATION_3");

        // Deleting a country gets no database cascade; EF only nulls the foreign key on tracked
        // transactions.
        builder.HasOne(d => d.DestinationCountry).WithMany(p => p.TransactionHistories)
            .HasForeignKey(d => d.DestinationCountryId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TRANSACTIONHISTORY_DESTINATIONCOUNTRY");

        // The same delete rule applies to the final destination type.
        builder.HasOne(d => d.FinalDestinationType).WithMany(p => p.TransactionHistories)
            .HasForeignKey(d => d.FinalDestinationTypeId)
            .OnDelete(DeleteBehavior.ClientSetNull)
            .HasConstraintName("FK_TRANSACTIONHISTORY_FINALDESTINATIONTYPE");
    }
}
