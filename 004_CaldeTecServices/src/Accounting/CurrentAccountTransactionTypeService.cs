/*
 * Manages current account transaction types and keeps the full type list under one key in a cache
 * that is resolved by the name app_cache_static. GetAll serves that list and, on a miss, loads the
 * whole table and stores it. Insert, update and delete each remove the key so the next GetAll
 * reloads. The paged search and GetById query the repository directly and bypass the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Accounting
{
    public class CurrentAccountTransactionTypeService : ICurrentAccountTransactionTypeService
    {
        #region Fields

        private readonly IRepository<CurrentAccountTransactionType> _currentAccountTransactionTypeRepository;
        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// One key holds the whole list, and removing it is the only invalidation done here.
        /// </summary>
        private readonly string CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST = "x_current_account_transaction_type_list";

        #endregion

        #region Ctor

        public CurrentAccountTransactionTypeService(IRepository<CurrentAccountTransactionType> currentAccountTransactionTypeRepository)
        {
            this._currentAccountTransactionTypeRepository = currentAccountTransactionTypeRepository;
            // The cache is resolved by name from the container instead of being injected. A
            // registration under app_cache_static must exist when this service is constructed.
            _cacheManager = EngineContext.Current.ContainerManager.Resolve<ICacheManager>("app_cache_static");
        }

        #endregion

        #region Methods

        public void DeleteCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType)
        {
            _currentAccountTransactionTypeRepository.Delete(currentAccountTransactionType);
            _cacheManager.Remove(CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST);
        }

        public List<CurrentAccountTransactionType> GetAll()
        {
            List<CurrentAccountTransactionType> result = null;
            result = _cacheManager.Get<List<CurrentAccountTransactionType>>(CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST);
            // A null result means a miss. The reload includes deleted types too, because no
            // IsDeleted filter is applied.
            if (result == null)
            {
                result = _currentAccountTransactionTypeRepository.Table.ToList();
                // The list is stored with a time value of 9999. Any write in this class removes
                // the key, so the next call reloads fresh data.
                _cacheManager.Set(CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST, result, 9999);
            }
            return result;
        }

        public IPagedList<CurrentAccountTransactionType> GetAllCurrentAccountTransactionTypes(string name = null, 
            int? createdUserId = null, 
            bool showDeleted = false, 
            DateTime? createdDateFrom = null, 
            DateTime? createdDateTo = null, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            var query = _currentAccountTransactionTypeRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(name))
            {
                // The term is trimmed and both sides are lowercased, so " cash " matches "Cash
                // Payment".
                query = query.Where(x => x.Name.ToLower().Contains(name.Trim().ToLower()));
            }

            if (createdUserId != null && createdUserId > 0)
            {
                // Null or non-positive user ids leave the query unfiltered on CreatedUserId.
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

            // Newest types come first, and the ordering is applied before paging.
            query = query.OrderByDescending(x => x.CreatedOn);

            return new PagedList<CurrentAccountTransactionType>(query, pageIndex, pageSize);
        }

        public CurrentAccountTransactionType GetById(int id)
        {
            // This lookup reads the repository each time and does not consult the cached list.
            return _currentAccountTransactionTypeRepository.GetById(id);
        }

        public void InsertCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType)
        {
            _currentAccountTransactionTypeRepository.Insert(currentAccountTransactionType);
            _cacheManager.Remove(CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST);
        }

        public void UpdateCurrentAccountTransactionType(CurrentAccountTransactionType currentAccountTransactionType)
        {
            _currentAccountTransactionTypeRepository.Update(currentAccountTransactionType);
            _cacheManager.Remove(CURRENT_ACCOUNT_TRANSACTION_TYPE_LIST);
        }

        #endregion
    }
}
