/*
 * Prepares an expense type model through one void method that takes only that model.
 */
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IExpenseTypeModelFactory
    {
        void PrepareExpenseTypeModel(ExpenseTypeModel model);
    }
}
