/*
 * Prepares the customer list model and the single customer model, and returns nothing from either
 * method.
 */
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICustomerModelFactory
    {
        void PrepareCustomerListModel(CustomerListModel model);
        void PrepareCustomerModel(CustomerModel model);
    }
}
