using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Accounting
{
    /// <summary>
    /// Current account operations. Writes clear every cached current account; reads by id are
    /// cached.
    /// </summary>
    public interface ICurrentAccountService
    {
        /// <summary>
        /// Inserts current account
        /// </summary>
        /// <param name="currentAccount">Current account</param>
        void InsertCurrentAccount(CurrentAccount currentAccount);

        /// <summary>
        /// Updates current account
        /// </summary>
        /// <param name="currentAccount">Current account</param>
        void UpdateCurrentAccount(CurrentAccount currentAccount);

        /// <summary>
        /// Deletes current account
        /// </summary>
        /// <param name="currentAccount">Current account</param>
        void DeleteCurrentAccount(CurrentAccount currentAccount, bool isHardDelete = false);

        /// <summary>
        /// Gets current account
        /// </summary>
        /// <param name="id">CurrentAccount Id</param>
        /// <returns>CurrentAccount</returns>
        CurrentAccount GetCurrentAccountById(int id);

        /// <summary>
        /// Get current accounts by filter parameters
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="statusId">Status id</param>
        /// <param name="transportVehicleId">Transport vehicle Id</param>
        /// <param name="createdUserId">created user</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="showDeleted">Show deleted also</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Paged list of current accounts</returns>
        IPagedList<CurrentAccount> GetAllCurrentAccounts(int? createdUserId = null,
            int? statusId = null, 
            string name = null,
            int? transportVehicleId = null,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            bool showDeleted = false, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue);

        /// <summary>
        /// Get by query
        /// </summary>
        /// <param name="filter">Func</param>
        IQueryable<CurrentAccount> Get(Expression<Func<CurrentAccount, bool>> filter = null);
    }
}
