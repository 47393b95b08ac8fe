/*
 * Declares the same set of operations for current-account transaction types: insert, update,
 * delete, lookup by id, and a paged search by name, creator and creation date range.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountTransactionTypeService
    {
        void InsertCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        void UpdateCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        void DeleteCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType);

        CurrentAccountTransactionType GetById(int id);

        IPagedList<CurrentAccountTransactionType> GetAllCurrentAccountTransactionTypes(
        string name = null,
        int? createdUserId = null,
        bool showDeleted = false,
        DateTime? createdDateFrom = null, DateTime? createdDateTo = null,
        int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Unlike the paged search, this returns a plain List and takes no filter or paging
        /// arguments.
        /// </summary>
        System.Collections.Generic.List<CurrentAccountTransactionType> GetAll();
    }
}
