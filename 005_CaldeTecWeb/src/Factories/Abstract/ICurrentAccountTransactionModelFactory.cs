/*
 * Loads a current account transaction list model, taking a model of that type and returning one.
 */
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICurrentAccountTransactionModelFactory
    {
        CurrentAccountTransactionListModel LoadCurrentAccountTransactionListModel(CurrentAccountTransactionListModel model);
    }
}
