/*
 * Sets how cash flow rows are stored: a key on Id, and a fixed decimal precision on each of the
 * six money amounts so they keep exactly two fraction digits.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    public class AccountingCashFlowMap : AppEntityTypeConfiguration<AccountingCashFlow>
    {
        public AccountingCashFlowMap()
        {
            //primary key
            HasKey(x => x.Id);

            // A precision of (18, 2) allows 16 digits before the point, so the largest value is
            // 9999999999999999.99.
            Property(x => x.PendingToBeInvoiced).HasPrecision(18, 2);
            Property(x => x.Invoiced).HasPrecision(18, 2);
            Property(x => x.PaymentReceived).HasPrecision(18, 2);
            Property(x => x.InvoicesPendingToBePaid).HasPrecision(18, 2);
            Property(x => x.TotalReceivableAmount).HasPrecision(18, 2);
            Property(x => x.InvoicedVATAmount).HasPrecision(18, 2);
            
        }
    }
}
