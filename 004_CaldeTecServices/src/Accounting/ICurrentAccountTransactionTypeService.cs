using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountTransactionTypeService
    {
        /// <summary>
        /// Inserts current account transaction type
        /// </summary>
        /// <param name="currentAccountTransactionType">CurrentAccountTransactionType</param>
        void InsertCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        /// <summary>
        /// Updates current account transaction type
        /// </summary>
        /// <param name="currentAccountTransactionType">CurrentAccountTransactionType</param>
        void UpdateCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        /// <summary>
        /// Deletes current account transaction type
        /// </summary>
        /// <param name="currentAccountTransactionType">CurrentAccountTransactionType</param>
        void DeleteCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        /// <summary>
        /// Gets current account transaction type by id
        /// </summary>
        /// <param name="id">Current account transaction type Id</param>
        /// <returns>Current account transaction type</returns>
        CurrentAccountTransactionType GetById(int id);

        /// <summary>
        /// Get all account transaction types
        /// </summary>
        /// <returns>Returns all list of current account transaction type</returns>
        List<CurrentAccountTransactionType> GetAll();

        /// <summary>
        /// Get all current account transaction type by filter parameters
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Returns all list of current account transaction type</returns>
        IPagedList<CurrentAccountTransactionType> GetAllCurrentAccountTransactionTypes(string name = null,
            int? createdUserId = null,
            bool showDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
