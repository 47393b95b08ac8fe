/*
 * Maps bank accounts. It puts length caps on the name, branch and number fields and makes the IBAN
 * required. It also adds a required link to the bank and to the last updater, and optional links
 * to branch country, city and town.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.BankAccounts;

namespace CaldeTec.Data.Mapping.BankAccounts
{
    public class BankAccountMap : AppEntityTypeConfiguration<BankAccount>
    {
        public BankAccountMap()
        {
            HasKey(x => x.Id);
            Property(x => x.BankAccountName).HasMaxLength(250);
            Property(x => x.BankBranchName).HasMaxLength(200);
            Property(x => x.BankBranchCode).HasMaxLength(50);
            Property(x => x.BankAccountNumber).HasMaxLength(100);
            // Among these text fields, only the IBAN is marked required.
            Property(x => x.BankAccountIban).IsRequired().HasMaxLength(100);
            Property(x => x.BankAccountSwiftCode).HasMaxLength(50);
            Property(x => x.BankAccountOwnerName).HasMaxLength(500);


            // This is the only link here that names an inverse collection (Bank.BankAccounts), and
            // it leaves cascade on delete unset, unlike the links below.
            HasRequired(x => x.Bank).WithMany(y => y.BankAccounts).HasForeignKey(x => x.BankId);
            HasOptional(x => x.BankBranchCountry).WithMany().HasForeignKey(x => x.BankBranchCountryId).WillCascadeOnDelete(false);
            HasOptional(x => x.BankBranchCity).WithMany().HasForeignKey(x => x.BankBranchCityId).WillCascadeOnDelete(false);
            HasOptional(x => x.BankBranchTown).WithMany().HasForeignKey(x => x.BankBranchTownId).WillCascadeOnDelete(false);
            HasRequired(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);


        }
    }
}
