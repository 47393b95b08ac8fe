namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// How an invoice is paid (stored as AccountingInvoice.PaymentTypeId)
    /// </summary>
    public enum PaymentType
    {
        /// <summary>
        /// Credit card
        /// </summary>
        CreditCard = 1,

        /// <summary>
        /// Bank transfer (EFT)
        /// </summary>
        Transfer = 2,

        /// <summary>
        /// Wire transfer (NEFT)
        /// </summary>
        Neft = 3,

        /// <summary>
        /// Transfer to one of the firm's bank accounts
        /// </summary>
        TransferAccount = 4
    }
}
