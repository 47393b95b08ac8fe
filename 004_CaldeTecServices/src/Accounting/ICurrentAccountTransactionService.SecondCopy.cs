/*
 * Declares the operations on current-account transactions: insert, update and delete of one
 * entity, lookup by integer id, and a filtered paged listing. Callers get entities from GetById or
 * the listing and pass the same objects back to update or delete.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountTransactionService
    {
        void InsertCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        void UpdateCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        void DeleteCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction);

        CurrentAccountTransaction GetById(int id);

        IPagedList<CurrentAccountTransaction> GetAllCurrentAccountTransactions(int? currentAccountId = null,
        int? typeId = default(int?),
        string description = null,
        int? createdUserId = null,
        bool showDeleted = false,
        DateTime? createdDateFrom = null, DateTime? createdDateTo = null,
        int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
