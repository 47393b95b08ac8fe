/*
 * Maps the accounting invoice entity to its table. Money fields get two-digit decimal precision,
 * and the serial number and description get length caps. Two properties are left out of the
 * schema, and seven references to other entities become foreign keys, none of which cascade on
 * delete.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    public class AccountingInvoiceMap : AppEntityTypeConfiguration<AccountingInvoice>
    {
        public AccountingInvoiceMap()
        {
            //primary key
            HasKey(x => x.Id);

            Property(x => x.PricePerCredit).HasPrecision(18,2);
            Property(x => x.Price).HasPrecision(18, 2);
            Property(x => x.InvoiceAmount).HasPrecision(18, 2);
            Property(x => x.InvoiceSerialNumber).HasMaxLength(50);
            Property(x => x.InvoiceDescription).HasMaxLength(250);

            // Ignored properties get no column, so the context neither saves nor loads their
            // values.
            Ignore(x => x.PaymentType);
            Ignore(x => x.BillStatus);

            //relationships
            HasRequired(x => x.VendorCompany).WithMany().HasForeignKey(x => x.VendorCompanyId).WillCascadeOnDelete(false);
            // Optional links give nullable foreign keys, so an invoice can exist without a credit
            // transaction, package or bank account. Required links give non-nullable keys.
            HasOptional(x => x.UserCreditTransaction).WithMany().HasForeignKey(x => x.UserCreditTransactionId).WillCascadeOnDelete(false);
            HasOptional(x => x.MembershipPackage).WithMany().HasForeignKey(x => x.MembershipPackageId).WillCascadeOnDelete(false);
            HasRequired(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyId).WillCascadeOnDelete(false);
            HasRequired(x => x.InvoiceStatus).WithMany().HasForeignKey(x => x.InvoiceStatusId).WillCascadeOnDelete(false);
            HasOptional(x => x.BankAccount).WithMany().HasForeignKey(x => x.BankAccountId).WillCascadeOnDelete(false);
            HasRequired(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
