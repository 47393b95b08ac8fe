/*
 * Creates, updates, deletes, finds and lists customers, and reads the lookup list of accounting
 * software statuses. It works over two repositories, a cache and an event publisher. Writes stamp
 * an audit date, save through the customer repository and clear every cached customer entry by the
 * shared TMS.Customers. prefix. Only single lookups by id go through the cache. Deletion is soft
 * by default: it marks the row deleted, and GetAllCustomers then hides that row unless showDeleted
 * is set.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Customers
{
    /// <summary>
    /// Customer service
    /// </summary>
    public class CustomerService : ICustomerService
    {
        #region Constants

        /// <summary>
        /// The id key template shares the prefix held in CUSTOMER_PATTERN_KEY, so clearing by that
        /// pattern drops every cached customer. For example, id 42 is cached under
        /// TMS.Customers.id-42.
        /// </summary>
        private const string CUSTOMER_BY_ID_KEY = "TMS.Customers.id-{0}";
        private const string CUSTOMER_PATTERN_KEY = "TMS.Customers.";

        #endregion

        #region Fields

        private readonly IRepository<Customer> _customerRepository;
        /// <summary>
        /// Statuses are only read here, with no caching and no events.
        /// </summary>
        private readonly IRepository<AccountingSoftwareStatus> _accountingSoftwareStatusRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        
        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="customerRepository">Customer repository</param>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="eventPublisher">Event publisher</param>
        public CustomerService(IRepository<Customer> customerRepository,
            IRepository<AccountingSoftwareStatus> accountingSoftwareStatusRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            _customerRepository = customerRepository;
            _accountingSoftwareStatusRepository = accountingSoftwareStatusRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an customer
        /// </summary>
        /// <param name="customer">Customer</param>
        public void InsertCustomer(Customer customer)
        {
            if (customer == null)
                throw new ArgumentNullException("customer");

            // The added date uses local server time. RecordUpdateDate is set only on update and on
            // soft delete.
            customer.RecordAddedDate = DateTime.Now;

            _customerRepository.Insert(customer);

            _cacheManager.RemoveByPattern(CUSTOMER_PATTERN_KEY);

            _eventPublisher.EntityInserted(customer);
        }

        /// <summary>
        /// Updates the customer
        /// </summary>
        /// <param name="customer">Customer</param>
        public void UpdateCustomer(Customer customer)
        {
            if (customer == null)
                throw new ArgumentNullException("customer");

            customer.RecordUpdateDate = DateTime.Now;

            _customerRepository.Update(customer);

            _cacheManager.RemoveByPattern(CUSTOMER_PATTERN_KEY);

            _eventPublisher.EntityUpdated(customer);
        }

        /// <summary>
        /// Deletes an customer
        /// </summary>
        /// <param name="customer">Customer</param>
        public void DeleteCustomer(Customer customer, bool isHardDelete = false)
        {
            if (customer == null)
            {
                throw new ArgumentNullException("customer");
            }
            else
            {
                // A soft delete sets IsDeleted and saves through Update, so the row stays in the
                // table and no entity event is published. Only a hard delete removes the row and
                // raises EntityDeleted.
                if (!isHardDelete)
                {
                    customer.IsDeleted = true;
                    customer.RecordUpdateDate = DateTime.Now;
                    _customerRepository.Update(customer);
                }
                else
                {
                    _customerRepository.Delete(customer);
                    _eventPublisher.EntityDeleted(customer);
                }
            }

            // This runs after either branch, so the next id lookup rereads the row from the
            // repository, including its new IsDeleted flag after a soft delete.
            _cacheManager.RemoveByPattern(CUSTOMER_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an customer
        /// </summary>
        /// <param name="customerId">The customer identifier</param>
        /// <returns>An customer</returns>
        public Customer GetCustomerById(int customerId)
        {
            // Ids of zero or below return null at once. Any other id is cached under its id key,
            // and this method adds no IsDeleted check.
            if (customerId <= 0)
                return null;

            string key = string.Format(CUSTOMER_BY_ID_KEY, customerId);
            return _cacheManager.Get(key, () => { return _customerRepository.GetById(customerId); });
        }

        /// <summary>
        /// Gets all customers
        /// </summary>
        /// <returns>Customer collection</returns>
        public IPagedList<Customer> GetAllCustomers(string customerName = null,
                                         int? countryId = null,
                                         int? cityId = null,
                                         int? townId = null,
                                         string email = null,
                                         string notes = null,
                                         bool showActive = true,
                                         string taxOffice = null,
                                         string taxNumber = null,
                                         bool showDeleted = false,
                                         int pageIndex = 0,
                                         int pageSize = int.MaxValue)
        {
            // Each supplied filter narrows one IQueryable, and the defaults show only active,
            // non-deleted customers. showActive=false removes the IsActive filter rather than
            // selecting inactive customers. showDeleted=true likewise includes deleted rows
            // alongside the rest.
            var query = _customerRepository.Table;

            if (showActive)
                query = query.Where(x => x.IsActive == true);

            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (!String.IsNullOrWhiteSpace(customerName))
                query = query.Where(x => x.CustomerName.Contains(customerName));

            // Id filters apply only to positive values, so null or 0 means any. For example,
            // countryId 0 with cityId 5 filters on the city alone.
            if (countryId.HasValue && countryId.Value > 0)
                query = query.Where(x => x.CountryId == countryId.Value);

            if (cityId.HasValue && cityId.Value > 0)
                query = query.Where(x => x.CityId == cityId.Value);

            if (townId.HasValue && townId.Value > 0)
                query = query.Where(x => x.TownId == townId.Value);

            // Text filters are substring matches and are skipped for null or whitespace input.
            if (!String.IsNullOrWhiteSpace(email))
                query = query.Where(x => x.Email.Contains(email));

            if (!String.IsNullOrWhiteSpace(notes))
                query = query.Where(x => x.Notes.Contains(notes));

            if (!String.IsNullOrWhiteSpace(taxOffice))
                query = query.Where(x => x.TaxOffice.Contains(taxOffice));

            if (!String.IsNullOrWhiteSpace(taxNumber))
                query = query.Where(x => x.TaxNumber.Contains(taxNumber));

            // Results are sorted by name before PagedList cuts out the requested page. The
            // int.MaxValue page size default returns all matches on one page.
            query = query.OrderBy(x => x.CustomerName);
            var customers = new PagedList<Customer>(query, pageIndex, pageSize);

            return customers;
        }

        /// <summary>
        /// Gets accounting software statuses
        /// </summary>
        /// <param name="showDeleted">A value indicating whether to show deleted statuses</param>
        /// <param name="isDefault">Default flag filter; null to load all</param>
        /// <returns>Accounting software status collection</returns>
        public IList<AccountingSoftwareStatus> GetAccountingSoftwareStatuses(bool showDeleted = false, bool? isDefault = null)
        {
            // Returns a materialized list that is neither paged nor cached. It holds non-deleted
            // statuses by default, is filtered on IsDefault only when isDefault has a value, and
            // is ordered by description.
            var query = _accountingSoftwareStatusRepository.Table;

            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (isDefault != null)
                query = query.Where(x => x.IsDefault == isDefault);

            query = query.OrderBy(x => x.StatusDescription);

            var values = query.ToList();           

            return values;
        }


        #endregion
    }
}
