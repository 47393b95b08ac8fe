/*
 * Loaders for a current account model and its list model, each taking a model and returning one of
 * the same type.
 */
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ICurrentAccountModelFactory
    {
        CurrentAccountModel LoadCurrentAccountModel(CurrentAccountModel model);
        CurrentAccountListModel LoadCurrentAccountListModel(CurrentAccountListModel model);
    }
}
