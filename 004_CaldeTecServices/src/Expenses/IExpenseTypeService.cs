/*
 * Declares storage and paged search for ExpenseType records. The search combines a name filter,
 * four nullable flags and an optional array of user role ids.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Expenses;

namespace CaldeTec.Services.Expenses
{
    public interface IExpenseTypeService
    {
        void InsertExpenseType(ExpenseType expenseType);

        void UpdateExpenseType(ExpenseType expenseType);

        /// <summary>
        /// Callers must pass true to request a hard delete; isHardDelete defaults to false.
        /// </summary>
        void DeleteExpenseType(ExpenseType expenseType, bool isHardDelete = false);

        ExpenseType GetExpenseTypeById(int expenseTypeId);

        IPagedList<ExpenseType> GetExpenseTypes(string expenseTypeName = null, bool showDeleted = false,
            bool? isAddedToMilestone = null, bool? isAddedToSettlement = null, bool? isAddedToOwnedCost = null, bool? isAccountTransaction = null, int[] userRoleIds = null,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
