/*
 * Manages Store rows and caches the full list under one key. After each insert, update or delete
 * it clears every cache key under the stores prefix, so the next read of the list rebuilds it from
 * storage. Each write goes to the repository first, then the cache is cleared, then the entity
 * event is published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Stores
{
    /// <summary>
    /// Store service over the Store rows
    /// </summary>
    public partial class StoreService : IStoreService
    {
        #region Constants

        /// <summary>
        /// Key of the cached full list. It begins with the pattern key below, so clearing that
        /// pattern removes it.
        /// </summary>
        private const string STORES_ALL_KEY = "TMS.stores.all";
        /// <summary>
        /// Prefix handed to RemoveByPattern; "TMS.stores.all" begins with it and is dropped on
        /// every write.
        /// </summary>
        private const string STORES_PATTERN_KEY = "TMS.stores.";

        #endregion

        #region Fields

        private readonly IRepository<Store> _storeRepository;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public StoreService(IRepository<Store> storeRepository,
            IEventPublisher eventPublisher,
            ICacheManager cacheManager)
        {
            this._storeRepository = storeRepository;
            this._eventPublisher = eventPublisher;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a store
        /// </summary>
        public virtual void InsertStore(Store store)
        {
            if (store == null)
                throw new ArgumentNullException("store");

            _storeRepository.Insert(store);
            _cacheManager.RemoveByPattern(STORES_PATTERN_KEY);
            _eventPublisher.EntityInserted(store);
        }

        /// <summary>
        /// Updates a store
        /// </summary>
        public virtual void UpdateStore(Store store)
        {
            if (store == null)
                throw new ArgumentNullException("store");

            _storeRepository.Update(store);
            _cacheManager.RemoveByPattern(STORES_PATTERN_KEY);
            _eventPublisher.EntityUpdated(store);
        }

        /// <summary>
        /// Deletes a store; the last one can't be deleted
        /// </summary>
        public virtual void DeleteStore(Store store)
        {
            if (store == null)
                throw new ArgumentNullException("store");

            // The count comes from the cached list. With exactly one store the delete throws
            // before anything is changed.
            if (GetAllStores().Count == 1)
                throw new Exception("You cannot delete the only configured store");

            _storeRepository.Delete(store);
            _cacheManager.RemoveByPattern(STORES_PATTERN_KEY);
            _eventPublisher.EntityDeleted(store);
        }

        /// <summary>
        /// Gets a store
        /// </summary>
        public virtual Store GetStoreById(int storeId)
        {
            // Id 0 returns null with no lookup.
            if (storeId == 0)
                return null;

            return _storeRepository.GetById(storeId);
        }

        /// <summary>
        /// Gets all stores, by id
        /// </summary>
        public virtual IList<Store> GetAllStores()
        {
            // The first call loads all stores ordered by Id and caches them; later calls return
            // the cached list until a write clears the prefix.
            return _cacheManager.Get(STORES_ALL_KEY, () => _storeRepository.Table.OrderBy(s => s.Id).ToList());
        }

        #endregion
    }
}
