/*
 * Declares two linked stores, customer invoices and their items. Each has insert, update, delete
 * with an isHardDelete flag that defaults to false, lookup by id and a paged search. Invoices are
 * searched by customer clearance, accounting software status, invoice number and date range; items
 * are searched by parent invoice id and item number. showDeleted defaults to false in both
 * searches.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using System;

namespace CaldeTec.Services.Customers
{
    public interface ICustomerInvoiceService
    {
        void InsertCustomerInvoice(CustomerInvoice customerInvoice);

        void UpdateCustomerInvoice(CustomerInvoice customerInvoice);
        void DeleteCustomerInvoice(CustomerInvoice customerInvoice, bool isHardDelete = false);

        CustomerInvoice GetCustomerInvoiceById(int customerInvoiceId);

        /// <summary>
        /// The date filter is a from/to pair of nullable DateTimes; either one can be left null.
        /// </summary>
        IPagedList<CustomerInvoice> GetCustomerInvoices(int? customerClearanceId = null,
                                                         int? accountingSoftwareStatusId = null,
                                                         string invoiceNumber = null,
                                                         DateTime? invoiceDateFrom = null, DateTime? invoiceDateTo = null,
                                                         bool showDeleted = false,
                                                         int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem);

        void UpdateCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem);
        void DeleteCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem, bool isHardDelete = false);

        CustomerInvoiceItem GetCustomerInvoiceItemById(int customerInvoiceItemId);

        /// <summary>
        /// A call that gives only customerInvoiceId, for example 42, uses the default paging and so
        /// asks for page 0 with room for int.MaxValue items of that invoice.
        /// </summary>
        IPagedList<CustomerInvoiceItem> GetCustomerInvoiceItems(int? customerInvoiceId = null,
                                                         string invoiceItemNumber = null,
                                                         bool showDeleted = false,
                                                         int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
