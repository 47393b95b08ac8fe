/*
 * Prepares customer clearance list and single models; both methods take only the model and return
 * nothing.
 */
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICustomerClearanceModelFactory
    {
        void PrepareCustomerClearanceListModel(CustomerClearanceListModel model);
        void PrepareCustomerClearanceModel(CustomerClearanceModel model);
    }
}
