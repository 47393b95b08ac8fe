/*
 * Holds one row of monthly cash-flow figures, keyed by PlanYear and PlanMonth. Each amount is a
 * nullable decimal, so a missing figure stays null rather than becoming zero.
 */
namespace CaldeTec.Core.Domain.Accounting
{
    public class AccountingCashFlow : BaseEntity
    {
        public int PlanYear { get; set; }
        public int PlanMonth { get; set; }
        public decimal? PendingToBeInvoiced { get; set; }
        public decimal? Invoiced { get; set; }
        public decimal? PaymentReceived { get; set; }
        public decimal? InvoicesPendingToBePaid { get; set; }
        public decimal? TotalReceivableAmount { get; set; }
        public decimal? InvoicedVATAmount { get; set; }
    }
}
