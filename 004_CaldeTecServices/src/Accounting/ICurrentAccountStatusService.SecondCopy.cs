/*
 * Declares the create, read, update and delete operations for CurrentAccountStatus records, a
 * lookup by id, and two list queries: a filtered, paged query whose optional filters (name,
 * creating user and a creation date range) all default to null, and a plain unfiltered list.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Accounting
{
    public partial interface ICurrentAccountStatusService
    {
        void InsertCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        void UpdateCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        void DeleteCurrentAccountStatus(CurrentAccountStatus currentAccountStatus);

        CurrentAccountStatus GetCurrentAccountStatusById(Int32 id);

        /// <summary>
        /// Omitting paging passes pageIndex 0 with pageSize int.MaxValue. showDeleted is a plain
        /// bool that defaults to false.
        /// </summary>
        IPagedList<CurrentAccountStatus> GetAllCurrentAccountStatus(
            string name = null,
            int? createdUserId = null,
            bool showDeleted = false,
            DateTime? createdDateFrom = null, DateTime? createdDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        List<CurrentAccountStatus> GetAll();
    }
}
