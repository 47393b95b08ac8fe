namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Status of an accounting invoice.
    /// </summary>
    public class InvoiceStatus : BaseEntity
    {
        public string StatusDescription { get; set; }
        public bool IsDefault { get; set; }
        public bool IsPaymentReceived { get; set; }
        public bool IsPaymentRefunded { get; set; }
    }
}
