/*
 * Manages current account status records and keeps the full status list under one key in a cache
 * that is resolved by the name app_cache_static. GetAll reads that list; on a miss it loads the
 * whole table and stores it. Insert, update and delete each remove the key, so the next GetAll
 * reloads. The paged search and the by-id lookup read the repository directly and bypass the
 * cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Accounting
{
    public class CurrentAccountStatusService : ICurrentAccountStatusService
    {
        #region Fields

        private readonly IRepository<CurrentAccountStatus> _currentAccountStatusRepository;
        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// One key holds the whole list, and removing it is the only invalidation this class
        /// performs.
        /// </summary>
        private readonly string CURRENT_ACCOUNT_STATUS_LIST = "x_current_account_status_list";

        #endregion

        #region Ctor

        public CurrentAccountStatusService(IRepository<CurrentAccountStatus> currentAccountStatusRepository)
        {
            this._currentAccountStatusRepository = currentAccountStatusRepository;
            // The cache is resolved from the container by name instead of being passed in. A
            // registration under app_cache_static must therefore exist when this service is built.
            _cacheManager = EngineContext.Current.ContainerManager.Resolve<ICacheManager>("app_cache_static");
        }

        #endregion

        #region Methods

        public void DeleteCurrentAccountStatus(CurrentAccountStatus currentAccountStatus)
        {
            _currentAccountStatusRepository.Delete(currentAccountStatus);
            _cacheManager.Remove(CURRENT_ACCOUNT_STATUS_LIST);
        }

        public List<CurrentAccountStatus> GetAll()
        {
            List<CurrentAccountStatus> result = null;
            result = _cacheManager.Get<List<CurrentAccountStatus>>(CURRENT_ACCOUNT_STATUS_LIST);
            // A null result means a miss. The loaded list holds every row, deleted ones included,
            // because no IsDeleted filter is applied here.
            if (result == null)
            {
                result = _currentAccountStatusRepository.Table.ToList();
                // The list is stored with a time value of 9999. Each write method removes this key
                // so the next call reloads it.
                _cacheManager.Set(CURRENT_ACCOUNT_STATUS_LIST, result, 9999);
            }
            return result;
        }

        public IPagedList<CurrentAccountStatus> GetAllCurrentAccountStatus(string name = null,
            int? createdUserId = null, 
            bool showDeleted = false, 
            DateTime? createdDateFrom = null, 
            DateTime? createdDateTo = null, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            IQueryable<CurrentAccountStatus> query = _currentAccountStatusRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(name))
            {
                // The term is trimmed and both sides are lowercased, so "  Open " matches a name
                // such as "Reopened".
                query = query.Where(x => x.Name.ToLower().Contains(name.Trim().ToLower()));
            }

            if (createdUserId != null && createdUserId > 0)
            {
                // Null or non-positive user ids skip this filter.
                query = query.Where(x => x.CreatedUserId == createdUserId.Value);
            }

            if (createdDateFrom != null)
            {
                // Both date bounds are inclusive.
                query = query.Where(x => x.CreatedOn >= createdDateFrom.Value);
            }

            if (createdDateTo != null)
            {
                query = query.Where(x => x.CreatedOn <= createdDateTo.Value);
            }

            // Newest records come first, and this ordering is applied before paging.
            query = query.OrderByDescending(x => x.CreatedOn);

            return new PagedList<CurrentAccountStatus>(query, pageIndex, pageSize);
        }

        public CurrentAccountStatus GetCurrentAccountStatusById(int id)
        {
            return _currentAccountStatusRepository.GetById(id);
        }

        public void InsertCurrentAccountStatus(CurrentAccountStatus currentAccountStatus)
        {
            _currentAccountStatusRepository.Insert(currentAccountStatus);
            _cacheManager.Remove(CURRENT_ACCOUNT_STATUS_LIST);
        }

        public void UpdateCurrentAccountStatus(CurrentAccountStatus currentAccountStatus)
        {
            _currentAccountStatusRepository.Update(currentAccountStatus);
            _cacheManager.Remove(CURRENT_ACCOUNT_STATUS_LIST);
        }

        #endregion
    }
}
