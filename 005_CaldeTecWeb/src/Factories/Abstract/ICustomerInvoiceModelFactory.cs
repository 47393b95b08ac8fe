/*
 * Prepares customer invoice list and single models through two void methods that take only the
 * model.
 */
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICustomerInvoiceModelFactory
    {
        void PrepareCustomerInvoiceListModel(CustomerInvoiceListModel model);
        void PrepareCustomerInvoiceModel(CustomerInvoiceModel model);
    }
}
