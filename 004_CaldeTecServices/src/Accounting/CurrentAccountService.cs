/*
 * Provides create, read, update and delete access to current accounts over a repository, with
 * single records cached by id. GetCurrentAccountById reads through the cache. Insert, update and
 * hard delete each clear every key under the shared prefix, so a later lookup reloads from the
 * repository. A soft delete is an update that flags the record, so it takes the same timestamp and
 * cache-clearing path. GetAllCurrentAccounts and Get build deferred queries straight on the
 * repository table and do not touch the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Accounting
{
    public class CurrentAccountService : ICurrentAccountService
    {
        #region conts

        /// <summary>
        /// Key for caching
        /// </summary>
        private const string CURRENT_ACCOUNT_BY_ID_KEY = "CaldeTec.CurrentAccount.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string CURRENT_ACCOUNT_PATTERN_KEY = "CaldeTec.CurrentAccount.";

        #endregion

        #region Fields

        private readonly IRepository<CurrentAccount> _currentAccountRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        public CurrentAccountService(IRepository<CurrentAccount> currentAccountRepository, ICacheManager cacheManager)
        {
            _currentAccountRepository = currentAccountRepository;
            _cacheManager = cacheManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// When isHardDelete is false the row stays and only IsDeleted is set. Going through
        /// UpdateCurrentAccount stamps UpdatedOn and clears the cache, so a cached copy stops
        /// showing the record as live.
        /// </summary>
        public void DeleteCurrentAccount(CurrentAccount currentAccount, bool isHardDelete = false)
        {
            if (currentAccount == null)
            {
                throw new ArgumentNullException("currentAccount");
            }

            if (isHardDelete)
            {
                _currentAccountRepository.Delete(currentAccount);
                // The cache is cleared after the delete so GetCurrentAccountById stops returning
                // the removed record from the cache.
                _cacheManager.RemoveByPattern(CURRENT_ACCOUNT_PATTERN_KEY);
            }
            else
            {
                currentAccount.IsDeleted = true;
                UpdateCurrentAccount(currentAccount);
            }
        }

        public CurrentAccount GetCurrentAccountById(int id)
        {
            // Zero and negative ids return null before any cache key is built or the repository is
            // queried.
            if (id <= 0)
            { return null; }

            string cacheKey = string.Format(CURRENT_ACCOUNT_BY_ID_KEY, id);
            // The loader runs only on a cache miss; the record for id 7 is stored under
            // "CaldeTec.CurrentAccount.id-7".
            return _cacheManager.Get(cacheKey, () =>
            {
                return _currentAccountRepository.GetById(id);
            });
        }

        public IPagedList<CurrentAccount> GetAllCurrentAccounts(int? createdUserId = null,
            int? statusId = null, 
            string name = null,
            int? transportVehicleId = null,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            bool showDeleted = false, 
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            var query = _currentAccountRepository.Table;

            // Filters combine with AND. A null or non-positive createdUserId or statusId, or a
            // blank name, leaves that field unfiltered.
            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (createdUserId != null && createdUserId > 0)
            {
                query = query.Where(x => x.CreatedUserId == createdUserId);
            }

            if (statusId != null && statusId > 0)
            {
                query = query.Where(x => x.StatusId == statusId);
            }

            if (!string.IsNullOrWhiteSpace(name))
            {
                // The name term is used as given, without trimming or lowercasing.
                query = query.Where(x => x.Name.Contains(name));
            }

            // There is no positive check here, unlike the other id filters, so transportVehicleId
            // 0 still limits results to accounts linked to vehicle 0.
            if (transportVehicleId != null)
            {
                query = query.Where(x => x.CurrentAccountTransportVehicles.Select(w => w.TransportVehicleId).Contains(transportVehicleId.Value));
            }

            // Both date bounds are inclusive, and passing only one of them leaves the range open
            // on the other side.
            if (createdDateFrom != null)
            {
                query = query.Where(x => x.CreatedOn >= createdDateFrom);
            }

            if (createdDateTo != null)
            {
                query = query.Where(x => x.CreatedOn <= createdDateTo);
            }

            // Sorting is applied before PagedList receives the query, so pages follow name order.
            query = query.OrderBy(x => x.Name);

            return new PagedList<CurrentAccount>(query, pageIndex, pageSize);
        }

        public void InsertCurrentAccount(CurrentAccount currentAccount)
        {
            if (currentAccount == null)
            {
                throw new ArgumentNullException("currentAccount");
            }


            // Local server time overwrites any CreatedOn value the caller set.
            currentAccount.CreatedOn = DateTime.Now;

            _currentAccountRepository.Insert(currentAccount);
            _cacheManager.RemoveByPattern(CURRENT_ACCOUNT_PATTERN_KEY);
        }

        public void UpdateCurrentAccount(CurrentAccount currentAccount)
        {
            if (currentAccount == null)
            {
                throw new ArgumentNullException("currentAccount");
            }

            currentAccount.UpdatedOn = DateTime.Now;

            _currentAccountRepository.Update(currentAccount);
            _cacheManager.RemoveByPattern(CURRENT_ACCOUNT_PATTERN_KEY);
        }

        /// <summary>
        /// Returns a deferred query with no IsDeleted filter and no caching. The filter runs when
        /// the caller enumerates the result.
        /// </summary>
        public IQueryable<CurrentAccount> Get(Expression<Func<CurrentAccount, bool>> filter = null)
        {
            if (filter != null)
            {
                return _currentAccountRepository.Table.Where(filter);
            }

            return _currentAccountRepository.Table;
        }

        #endregion
    }
}
