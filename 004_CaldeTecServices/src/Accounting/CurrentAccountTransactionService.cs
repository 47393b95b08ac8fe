/*
 * Exposes current account transactions through a repository with no caching, so every read
 * reflects the stored data directly. Writes pass the entity straight to the repository, and delete
 * removes the row instead of flagging it. GetAllCurrentAccountTransactions combines optional
 * filters into one deferred query, sorts it newest first and hands it to PagedList.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Linq;

namespace CaldeTec.Services.Accounting
{
    public class CurrentAccountTransactionService : ICurrentAccountTransactionService
    {
        #region Fields

        private readonly IRepository<CurrentAccountTransaction> _currentAccountTransactionRepository;

        #endregion

        #region Ctor

        public CurrentAccountTransactionService(IRepository<CurrentAccountTransaction> currentAccountTransactionRepository)
        {
            this._currentAccountTransactionRepository = currentAccountTransactionRepository;
        }

        #endregion

        #region Methods

        public void DeleteCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction)
        {
            // This is a repository delete and sets no IsDeleted flag, so the row is removed rather
            // than hidden by the showDeleted filter.
            _currentAccountTransactionRepository.Delete(currentAccountTransaction);
        }

        public IPagedList<CurrentAccountTransaction> GetAllCurrentAccountTransactions(int? currentAccountId = null, 
            int? typeId = null, 
            string description = null, 
            int? createdUserId = null,
            bool showDeleted = false,
            DateTime? createdDateFrom = null, 
            DateTime? createdDateTo = null, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            var query = _currentAccountTransactionRepository.Table;

            // With showDeleted false, only rows whose IsDeleted is false remain.
            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            // Null or non-positive ids skip their filter, so typeId 0 returns transactions of
            // every type.
            if (currentAccountId != null && currentAccountId > 0)
            {
                query = query.Where(x => x.CurrentAccountId == currentAccountId.Value);
            }

            if (typeId != null && typeId > 0)
            {
                query = query.Where(x => x.TypeId == typeId.Value);
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                // The term is trimmed and both sides are lowercased, so "  Fuel " matches "FUEL
                // COST". A blank term skips the filter.
                query = query.Where(x => x.Description.ToLower().Contains(description.Trim().ToLower()));
            }

            if (createdUserId != null && createdUserId > 0)
            {
                query = query.Where(x => x.CreatedUserId == createdUserId);
            }

            if (createdDateFrom != null)
            {
                // Both date bounds are inclusive, and either one can be used alone.
                query = query.Where(x => x.CreatedOn >= createdDateFrom.Value);
            }

            if (createdDateTo != null)
            {
                query = query.Where(x => x.CreatedOn <= createdDateTo.Value);
            }

            // Newest transactions come first, and this ordering is applied before PagedList cuts
            // the page.
            query = query.OrderByDescending(x => x.CreatedOn);

            return new PagedList<CurrentAccountTransaction>(query, pageIndex, pageSize);
        }

        public CurrentAccountTransaction GetById(int id)
        {
            return _currentAccountTransactionRepository.GetById(id);
        }

        public void InsertCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction)
        {
            _currentAccountTransactionRepository.Insert(currentAccountTransaction);
        }

        public void UpdateCurrentAccountTransaction(CurrentAccountTransaction currentAccountTransaction)
        {
            _currentAccountTransactionRepository.Update(currentAccountTransaction);
        }

        #endregion
    }
}
