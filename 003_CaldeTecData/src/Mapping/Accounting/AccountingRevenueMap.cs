/*
 * Maps the revenue entity: a key, a license fee with two decimal places, and required links to a
 * transport order and to an invoice.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    public class AccountingRevenueMap : AppEntityTypeConfiguration<AccountingRevenue>
    {
        public AccountingRevenueMap()
        {
            //primary key
            HasKey(x => x.Id);

            Property(x => x.ServiceLicenseFee).HasPrecision(18, 2);


            //relationships
            HasRequired(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
            // With cascade off, the database refuses to delete an invoice or order that revenue
            // rows still refer to.
            HasRequired(x => x.AccountingInvoice).WithMany().HasForeignKey(x => x.AccountingInvoiceId).WillCascadeOnDelete(false);

        }
    }
}
