using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountStatusService
    {
        /// <summary>
        /// Inserts current account Status
        /// </summary>
        /// <param name="currentAccountStatus">CurrentAccountStatus</param>
        void InsertCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        /// <summary>
        /// Updates current account Status
        /// </summary>
        /// <param name="currentAccountStatus">CurrentAccountStatus</param>
        void UpdateCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        /// <summary>
        /// Deletes current account Status
        /// </summary>
        /// <param name="currentAccountStatus">CurrentAccountStatus</param>
        void DeleteCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        /// <summary>
        /// Gets current account Status
        /// </summary>
        /// <param name="id">CurrentAccountStatus Id</param>
        /// <returns>Current account status</returns>
        CurrentAccountStatus GetCurrentAccountStatusById(int id);

        /// <summary>
        /// Get All current account status
        /// </summary>
        /// <returns>Return all list of current account status</returns>
        List<CurrentAccountStatus> GetAll();

        /// <summary>
        /// Returns paged list
        /// </summary>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Return all list of current account status</returns>
        IPagedList<CurrentAccountStatus> GetAllCurrentAccountStatus(string name = null,
            int? createdUserId = null, 
            bool showDeleted = false, 
            DateTime? createdDateFrom = null, 
            DateTime? createdDateTo = null, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue);
    }
}
