/*
 * Declares void operations that fill an accounting invoice list model or a single invoice model.
 */
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface IAccountingModelFactory
    {
        void PrepareAccountingInvoiceListModel(AccountingInvoiceListModel model);

        void PrepareAccountingInvoiceModel(AccountingInvoiceModel model);

    }
}
