/*
 * Stores and reads customer invoices and their items through two repositories, caching single
 * lookups by id and clearing each entity's cache prefix after any write to it. Invoices and items
 * follow the same pattern. Insert and update clear the prefix, soft delete sets IsDeleted and
 * saves through the update method, and hard delete removes the row and clears the prefix directly.
 * Item writes also stamp CreatedOn or UpdatedOn with local time. The two list methods build
 * filtered deferred queries, sorting invoices newest first and items by item number, and wrap them
 * in paged lists.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using System;
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Data;

namespace CaldeTec.Services.Customers
{
    /// <summary>
    /// Service for Customer Invoice
    /// </summary>
    public class CustomerInvoiceService : ICustomerInvoiceService
    {
        #region Constants
        /// <summary>
        /// Invoice id 42 formats to TMS.CustomerInvoice.id-42, which falls under
        /// CUSTOMER_INVOICE_PATTERN_KEY, so invoice writes evict it.
        /// </summary>
        private const string CUSTOMER_INVOICE_BY_ID_KEY = "TMS.CustomerInvoice.id-{0}";
        private const string CUSTOMER_INVOICE_PATTERN_KEY = "TMS.CustomerInvoice.";

        /// <summary>
        /// Items have their own key and prefix, and item writes clear
        /// CUSTOMER_INVOICE_ITEM_PATTERN_KEY rather than the invoice prefix.
        /// </summary>
        private const string CUSTOMER_INVOICE_ITEM_BY_ID_KEY = "TMS.CustomerInvoiceItem.id-{0}";
        private const string CUSTOMER_INVOICE_ITEM_PATTERN_KEY = "TMS.CustomerInvoiceItem.";

        #endregion
        #region Fields
        private readonly IRepository<CustomerInvoice> _customerInvoiceRepository;
        private readonly IRepository<CustomerInvoiceItem> _customerInvoiceItemRepository;
        private readonly ICacheManager _cacheManager;
        #endregion
        #region Ctor

        public CustomerInvoiceService(IRepository<CustomerInvoice> customerInvoiceRepository, 
            IRepository<CustomerInvoiceItem> customerInvoiceItemRepository,
            ICacheManager cacheManager)
        {
            _customerInvoiceRepository = customerInvoiceRepository;
            _customerInvoiceItemRepository = customerInvoiceItemRepository;
            _cacheManager = cacheManager;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts Customer Invoice
        /// </summary>
        /// <param name="customerInvoice">Customer Invoice object to insert</param>
        public void InsertCustomerInvoice(CustomerInvoice customerInvoice)
        {
            if (customerInvoice == null)
                throw new ArgumentNullException("customerInvoice");

            _customerInvoiceRepository.Insert(customerInvoice);
            // Clears all cached invoice keys so that GetCustomerInvoiceById reloads from the
            // repository after the insert.
            _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_PATTERN_KEY);
        }
        /// <summary>
        /// Update Customer Invoice
        /// </summary>
        /// <param name="customerInvoice">Customer Invoice object to update</param>
        public void UpdateCustomerInvoice(CustomerInvoice customerInvoice)
        {
            if (customerInvoice == null)
                throw new ArgumentNullException("customerInvoice");

            _customerInvoiceRepository.Update(customerInvoice);
            _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_PATTERN_KEY);
        }
        /// <summary>
        /// Deletes Customer Invoice
        /// </summary>
        /// <param name="customerInvoice">Customer Invoice object to delete</param>
        /// <param name="isHardDelete">Hard delete, will actually delete the entity</param>
        public void DeleteCustomerInvoice(CustomerInvoice customerInvoice, bool isHardDelete = false)
        {
            if (customerInvoice == null)
                throw new ArgumentNullException("customerInvoice");

            // Soft delete is the default. IsDeleted is set and saved via UpdateCustomerInvoice,
            // which also clears the cache, and GetCustomerInvoices hides the invoice unless
            // showDeleted is true.
            if (!isHardDelete)
            {
                customerInvoice.IsDeleted = true;
                UpdateCustomerInvoice(customerInvoice);
            }
            else {
                // The hard path bypasses UpdateCustomerInvoice, so the prefix is cleared here.
                _customerInvoiceRepository.Delete(customerInvoice);
                _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_PATTERN_KEY);
            }
            
        }
        /// <summary>
        /// Get Customer Invoice by Id
        /// </summary>
        /// <param name="customerInvoiceId">Customer Invoice Id</param>
        /// <returns>Customer Invoice</returns>
        public CustomerInvoice GetCustomerInvoiceById(int customerInvoiceId)
        {
            // Ids of zero or below return null without a cache lookup.
            if (customerInvoiceId <= 0)
                return null;

            string key = string.Format(CUSTOMER_INVOICE_BY_ID_KEY, customerInvoiceId);
            // A cache miss loads the invoice from the repository, and the result stays cached
            // until an invoice write clears the prefix.
            return _cacheManager.Get(key, () =>
            {
                return _customerInvoiceRepository.GetById(customerInvoiceId);
            });
        }
        /// <summary>
        /// Get Customer Invoices
        /// </summary>
        public IPagedList<CustomerInvoice> GetCustomerInvoices(int? customerClearanceId = null, int? accountingSoftwareStatusId = null, string invoiceNumber = null,
            DateTime? invoiceDateFrom = null, DateTime? invoiceDateTo = null, bool showDeleted = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            // Filters are combined with AND onto one deferred query, and arguments left unset add
            // no condition.
            var query = _customerInvoiceRepository.Table;

            if (!showDeleted)
                query = query.Where(x=> !x.IsDeleted);

            if (customerClearanceId.HasValue)
                query = query.Where(x => x.CustomerClearanceId == customerClearanceId);

            if (accountingSoftwareStatusId.HasValue)
                query = query.Where(x => x.AccountingSoftwareStatusId == accountingSoftwareStatusId);

            // Blank or whitespace-only numbers are ignored. Otherwise any invoice whose number
            // contains the text matches, so 12 finds both A-120 and 7125.
            if (!string.IsNullOrWhiteSpace(invoiceNumber))
                query = query.Where(x => x.InvoiceNumber.Contains(invoiceNumber));

            if (invoiceDateFrom.HasValue)
                query = query.Where(x => x.InvoiceDate >= invoiceDateFrom);

            // The end date is used as given, without the extra day the clearance search adds. With
            // invoiceDateTo at midnight of day D, an invoice dated D at 10:00 is left out.
            if (invoiceDateTo.HasValue)
                query = query.Where(x => x.InvoiceDate <= invoiceDateTo);

            // Newest invoices come first; the default page size of Int32.MaxValue puts every match
            // on the first page.
            return new PagedList<CustomerInvoice>(query.OrderByDescending(x => x.InvoiceDate), pageIndex, pageSize);
        }
        /// <summary>
        /// Inserts Customer Invoice item
        /// </summary>
        /// <param name="customerInvoiceItem">Customer Invoice Item object to insert</param>
        public void InsertCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem)
        {
            if (customerInvoiceItem == null)
                throw new ArgumentNullException("customerInvoiceItem");
            // CreatedOn is overwritten with local server time on every insert, whatever value the
            // caller set.
            customerInvoiceItem.CreatedOn = DateTime.Now;
            _customerInvoiceItemRepository.Insert(customerInvoiceItem);
            _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_ITEM_PATTERN_KEY);
        }
        /// <summary>
        /// Update Customer Invoice item
        /// </summary>
        /// <param name="customerInvoiceItem">Customer Invoice Item object to update</param>
        public void UpdateCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem)
        {
            if (customerInvoiceItem == null)
                throw new ArgumentNullException("customerInvoiceItem");
            // UpdatedOn is stamped on each update, including soft deletes, which pass through this
            // method.
            customerInvoiceItem.UpdatedOn = DateTime.Now;
            _customerInvoiceItemRepository.Update(customerInvoiceItem);
            _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_ITEM_PATTERN_KEY);
        }
        /// <summary>
        /// Deletes Customer Invoice item
        /// </summary>
        /// <param name="customerInvoiceItem">Customer Invoice Item object to delete</param>
        /// <param name="isHardDelete">Hard delete, will actually delete the entity</param>
        public void DeleteCustomerInvoiceItem(CustomerInvoiceItem customerInvoiceItem, bool isHardDelete = false)
        {
            if (customerInvoiceItem == null)
                throw new ArgumentNullException("customerInvoiceItem");

            // Soft delete sets IsDeleted and saves via UpdateCustomerInvoiceItem, so UpdatedOn
            // records when the item was deleted and the item cache is cleared there.
            if (!isHardDelete)
            {
                customerInvoiceItem.IsDeleted = true;
                UpdateCustomerInvoiceItem(customerInvoiceItem);
            }
            else
            {
                // Hard delete removes the row and clears the item prefix itself.
                _customerInvoiceItemRepository.Delete(customerInvoiceItem);
                _cacheManager.RemoveByPattern(CUSTOMER_INVOICE_ITEM_PATTERN_KEY);
            }

        }
        /// <summary>
        /// Get Customer Invoice item by Id
        /// </summary>
        /// <param name="customerInvoiceItemId">Customer Invoice item</param>
        /// <returns>Customer Invoice Item</returns>
        public CustomerInvoiceItem GetCustomerInvoiceItemById(int customerInvoiceItemId)
        {
            // Ids of zero or below return null; other ids are read through the cache under the
            // item key, loading from the repository on a miss.
            if (customerInvoiceItemId <= 0)
                return null;

            string key = string.Format(CUSTOMER_INVOICE_ITEM_BY_ID_KEY, customerInvoiceItemId);
            return _cacheManager.Get(key, () =>
            {
                return _customerInvoiceItemRepository.GetById(customerInvoiceItemId);
            });
        }
        /// <summary>
        /// Get Customer Invoice items
        /// </summary>
        public IPagedList<CustomerInvoiceItem> GetCustomerInvoiceItems(int? customerInvoiceId = null, string invoiceItemNumber = null,
            bool showDeleted = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _customerInvoiceItemRepository.Table;

            // Soft-deleted items are hidden unless showDeleted is true, and every filter narrows
            // the same deferred query.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (customerInvoiceId.HasValue)
                query = query.Where(x => x.CustomerInvoiceId == customerInvoiceId);

            // Blank item numbers add no filter; otherwise a substring match on InvoiceItemNumber
            // is used.
            if (!string.IsNullOrWhiteSpace(invoiceItemNumber))
                query = query.Where(x => x.InvoiceItemNumber.Contains(invoiceItemNumber));


            // Items sort ascending by item number as text, so within one invoice item 10 comes
            // before item 9.
            return new PagedList<CustomerInvoiceItem>(query.OrderBy(x => x.InvoiceItemNumber), pageIndex, pageSize);
        }
        #endregion
    }
}
