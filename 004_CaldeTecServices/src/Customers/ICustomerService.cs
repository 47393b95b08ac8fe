/*
 * Declares customer storage: insert, update, delete with an optional hard-delete flag, lookup by
 * id, and a paged search by name, location, email, notes, tax data and active or deleted state.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using System.Collections.Generic;

namespace CaldeTec.Services.Customers
{
    public interface ICustomerService
    {
        void InsertCustomer(Customer customer);

        void UpdateCustomer(Customer customer);
        void DeleteCustomer(Customer customer, bool isHardDelete = false);

        Customer GetCustomerById(int customerId);

        IPagedList<Customer> GetAllCustomers(string customerName = null,
        int? countryId = null, int? cityId = null, int? townId = null,
        string email = null,
        string notes = null,
        bool showActive = true,
        string taxOffice = null,
        string taxNumber = null,
            bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Returns a plain list of accounting software statuses; isDefault is nullable and defaults
        /// to null.
        /// </summary>
        IList<AccountingSoftwareStatus> GetAccountingSoftwareStatuses(bool showDeleted = false,
        bool? isDefault = null);
    }
}
