using CaldeTec.Core.Domain.TransportOrders;
using System;

namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Service licence fee earned on a transport order, booked on an invoice.
    /// </summary>
    public class AccountingRevenue : BaseEntity
    {
        public decimal ServiceLicenseFee { get; set; }
        public int TransportOrderId { get; set; }
        public int AccountingInvoiceId { get; set; }
        public DateTime TargetInvoiceDate { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public virtual TransportOrder TransportOrder { get; set; }
        public virtual AccountingInvoice AccountingInvoice { get; set; }
    }
}
