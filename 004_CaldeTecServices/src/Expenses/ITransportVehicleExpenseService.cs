using CaldeTec.Core;
using CaldeTec.Core.Domain.Expenses;
using System;

namespace CaldeTec.Services.Expenses
{
    /// <summary>
    /// TransportVehicleExpense service
    /// </summary>
    public interface ITransportVehicleExpenseService
    {
        /// <summary>
        /// Inserts a TransportVehicleExpense
        /// </summary>
        /// <param name="transportVehicleExpense">TransportVehicleExpense</param>
        void InsertTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense);

        /// <summary>
        /// Updates the TransportVehicleExpense
        /// </summary>
        /// <param name="transportVehicleExpense">TransportVehicleExpense</param>
        void UpdateTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense);

        /// <summary>
        /// Deletes a TransportVehicleExpense
        /// </summary>
        /// <param name="transportVehicleExpense">TransportVehicleExpense</param>
        /// <param name="isHardDelete">C#: false; Boolean flag which indicates whether to remove the object from the database; Logical delete otherwise</param>
        void DeleteTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense, bool isHardDelete = false);

        /// <summary>
        /// Gets a TransportVehicleExpense
        /// </summary>
        /// <param name="transportVehicleExpenseId">TransportVehicleExpense ID</param>
        /// <returns>TransportVehicleExpense</returns>
        TransportVehicleExpense GetTransportVehicleExpenseById(int transportVehicleExpenseId);

        /// <summary>
        /// Gets all TransportVehicleExpense
        /// </summary>
        /// <param name="expenseTypeId">Expense type ID</param>
        /// <param name="transportVehicleId">Transport vehicle ID</param>
        /// <param name="trailerId">Trailer ID</param>
        /// <param name="expenseDateFrom">Start date of expense requests</param>
        /// <param name="expenseDateTo">End date of expense requests</param>
        /// <param name="isAnnualFee">Is annual fee flag</param>
        /// <param name="showDeleted">C#: false; Value indicating whether to show deleted expenses</param>
        /// <param name="renewalDateFrom">Start property of renewal date range</param>
        /// <param name="renewalDateTo">End property of renewal date range</param>
        /// <param name="transportOrderId">TransportOrderId</param>
        /// <returns>TransportVehicleExpense collection</returns>
        IPagedList<TransportVehicleExpense> GetTransportVehicleExpenses(
            int? expenseTypeId = null, int? transportOrderId = null, int? transportVehicleId = null, int? trailerId = null,
            DateTime? expenseDateFrom = null, DateTime? expenseDateTo = null, bool? isAnnualFee = null,
            bool showDeleted = false, DateTime? renewalDateFrom = null, DateTime? renewalDateTo = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
