using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;

namespace CaldeTec.Services.Accounting
{
    /// <summary>
    /// Accounting service
    /// </summary>
    public interface IAccountingService
    {
        /// <summary>
        /// Insert accounting cash flow model
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        void InsertAccountingCashFlow(AccountingCashFlow accountingCashFlow);

        /// <summary>
        /// Update accounting cash flow model
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        void UpdateAccountingCashFlow(AccountingCashFlow accountingCashFlow);

        /// <summary>
        /// Delete accounting cash flow model
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        void DeleteAccountingCashFlow(AccountingCashFlow accountingCashFlow);

        /// <summary>
        /// Get accounting cash flow model
        /// </summary>
        /// <param name="accountingCashFlowId">Accounting cash flow id</param>
        /// <returns>Accounting Cash Flow</returns>
        AccountingCashFlow GetAccountingCashFlowById(int accountingCashFlowId);

        /// <summary>
        /// Gets all accounting cash flow by filter parameters
        /// </summary>
        /// <param name="planYear">planning year</param>
        /// <param name="planMonth">planning month</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Accounting cash flow records</returns>
        IPagedList<AccountingCashFlow> GetAllAccountingCashFlow(int? planYear = null,
            int? planMonth = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        #region Accounting Invoice
        /// <summary>
        /// Insert accounting invoice model
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        void InsertAccountingInvoice(AccountingInvoice accountingInvoice);

        /// <summary>
        /// Update accounting invoice model
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        void UpdateAccountingInvoice(AccountingInvoice accountingInvoice);

        /// <summary>
        /// Delete accounting invoice model
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        /// <param name="isHardDelete">isHardDelete</param>
        void DeleteAccountingInvoice(AccountingInvoice accountingInvoice,
            bool isHardDelete = false);

        /// <summary>
        /// Get accounting invoice model
        /// </summary>
        /// <param name="accountingInvoiceId">Accounting invoice id</param>
        /// <returns>AccountingInvoice</returns>
        AccountingInvoice GetAccountingInvoiceById(int accountingInvoiceId);

        /// <summary>
        /// Gets all accounting invoice by filter parameters
        /// </summary>
        /// <param name="vendorCompanyId">Vendor company id</param>
        /// <param name="membershipPackageId">membershipPackageId</param>
        /// <param name="invoicingPeriod">Invoicing period</param>
        /// <param name="invoiceDateFrom">Invoice Date</param>
        /// <param name="invoiceDateTo">Invoice Date</param>
        /// <param name="invoiceSerialNumber">Invoice serial number</param>
        /// <param name="isPaymentReceived">isPaymentReceived?</param>
        /// <param name="invoiceStatusId">Current status</param>
        /// <param name="paymentType">Type of payment</param>
        /// <param name="bankAccountId">Bank account id</param>
        /// <param name="paymentReceiveDateFrom">Payment receieve date </param>
        /// <param name="paymentReceiveDateTo">Payment receieve date </param>
        /// <param name="invoicingNote">Note</param>
        /// <param name="invoiceDescription">Invoice description</param>
        /// <param name="invoicePaymentDueDateFrom">Invoice Payment due date </param>
        /// <param name="invoicePaymentDueDateTo">Invoice Payment due date </param>
        /// <param name="billStatus">Bill status</param>
        /// <param name="billedDateFrom">Billed date</param>
        /// <param name="billedDateTo">Billed date</param>
        /// <param name="refundedDateFrom">Refunded date</param>
        /// <param name="refundedDateTo">Refunded date to</param>
        /// <param name="showDeleted">if true then show deleted also.</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Accounting invoice records</returns>
        IPagedList<AccountingInvoice> GetAllAccountingInvoice(int? vendorCompanyId = null,
            int? membershipPackageId = null,
            int? invoicingPeriod = null,
            DateTime? invoiceDateFrom = null,
            DateTime? invoiceDateTo = null,
            string invoiceSerialNumber = null,
            bool? isPaymentReceived = null,
            int? invoiceStatusId = null,
            PaymentType? paymentType = null,
            int? bankAccountId = null,
            DateTime? paymentReceiveDateFrom = null,
            DateTime? paymentReceiveDateTo = null,
            string invoicingNote = null,
            string invoiceDescription = null,
            DateTime? invoicePaymentDueDateFrom = null,
            DateTime? invoicePaymentDueDateTo = null,
            BillStatus? billStatus = null,
            DateTime? billedDateFrom = null,
            DateTime? billedDateTo = null,
            DateTime? refundedDateFrom = null,
            DateTime? refundedDateTo = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
        #endregion

        #region Accounting Revenue

        /// <summary>
        /// Insert accounting revenue model
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        void InsertAccountingRevenue(AccountingRevenue accountingRevenue);

        /// <summary>
        /// Update accounting revenue model
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        void UpdateAccountingRevenue(AccountingRevenue accountingRevenue);

        /// <summary>
        /// Delete accounting revenue model
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        /// <param name="isHardDelete">isHardDelete</param>
        void DeleteAccountingRevenue(AccountingRevenue accountingRevenue, 
            bool isHardDelete = false);

        /// <summary>
        /// Get accounting revenue model
        /// </summary>
        /// <param name="accountingRevenueId">Accounting revenue id</param>
        /// <returns>AccountingRevenue</returns>
        AccountingRevenue GetAccountingRevenueById(int accountingRevenueId);

        /// <summary>
        /// Gets all accounting revenue by filter parameters
        /// </summary>
        /// <param name="transportOrderId">transportOrderId</param>
        /// <param name="accountingInvoiceId">accountingInvoiceId</param>
        /// <param name="targetInvoiceDateFrom">Target invoice date</param>
        /// <param name="targetInvoiceDateTo">Target invoice date</param>
        /// <param name="showDeleted">if true then show deleted also.</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Accounting revenue records</returns>
        IPagedList<AccountingRevenue> GetAllAccountingRevenue(int? transportOrderId = null,
            int? accountingInvoiceId = null,
            DateTime? targetInvoiceDateFrom = null,
            DateTime? targetInvoiceDateTo = null,  
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
        #endregion

        #region Accounting Status
        /// <summary>
        /// Insert accounting invoice status model
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        void InsertInvoiceStatus(InvoiceStatus invoiceStatus);

        /// <summary>
        /// Update accounting invoice status model
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        void UpdateInvoiceStatus(InvoiceStatus invoiceStatus);

        /// <summary>
        /// Delete accounting invoice status model
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        void DeleteInvoiceStatus(InvoiceStatus invoiceStatus);

        /// <summary>
        /// Get accounting invoice status model
        /// </summary>
        /// <param name="invoiceStatusId">Accounting invoice status id</param>
        /// <returns>InvoiceStatus</returns>
        InvoiceStatus GetInvoiceStatusById(int invoiceStatusId);

        /// <summary>
        /// Gets all accounting invoice status by filter parameters
        /// </summary>
        /// <param name="statusDescription">Status description</param>
        /// <param name="isDefault">isDefault?</param>
        /// <param name="isPaymentReceived">isPaymentReceived</param>
        /// <param name="isPaymentRefunded">isPaymentRefunded</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Accounting invoice status records</returns>
        IPagedList<InvoiceStatus> GetAllInvoiceStatus(string statusDescription = null,
            bool? isDefault = null,
            bool? isPaymentReceived = null,
            bool? isPaymentRefunded = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        #endregion
    }
}
