namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Billing state of an invoice (stored as AccountingInvoice.BillStatusId)
    /// </summary>
    public enum BillStatus
    {
        /// <summary>
        /// Not billed yet
        /// </summary>
        Pending = 1,

        /// <summary>
        /// Bill sent, on its way
        /// </summary>
        InTransit = 2
    }
}
