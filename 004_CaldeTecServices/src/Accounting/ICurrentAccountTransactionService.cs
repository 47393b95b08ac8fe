using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountTransactionService
    {
        /// <summary>
        /// Inserts current account transaction
        /// </summary>
        /// <param name="currentAccountTransaction">CurrentAccountTransaction</param>
        void InsertCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        /// <summary>
        /// Updates current account transaction
        /// </summary>
        /// <param name="currentAccountTransaction">CurrentAccountTransaction</param>
        void UpdateCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        /// <summary>
        /// Deletes current account transaction
        /// </summary>
        /// <param name="currentAccountTransaction">CurrentAccountTransaction</param>
        void DeleteCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        /// <summary>
        /// Gets current account transaction by id
        /// </summary>
        /// <param name="id">CurrentAccountTransaction Id</param>
        /// <returns>Current account transaction</returns>
        CurrentAccountTransaction GetById(int id);

        /// <summary>
        /// Get all current account transactions by filter parameters
        /// </summary>
        /// <param name="currentAccountId">currentAccountId</param>
        /// <param name="typeId">typeId</param>
        /// <param name="description">description</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="showDeleted">Show deleted also</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Returns all list of current account transaction</returns>
        IPagedList<CurrentAccountTransaction> GetAllCurrentAccountTransactions(int? currentAccountId = null,
            int? typeId = null,
            string description = null,
            int? createdUserId = null,
            bool showDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
