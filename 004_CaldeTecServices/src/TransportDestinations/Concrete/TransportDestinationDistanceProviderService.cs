/*
 * Manages distance provider records in a repository and keeps a cache of single records in step
 * with every change. Insert, update and delete each write through the repository and then clear
 * all cache entries whose keys start with the provider prefix, so a later lookup by id reloads
 * from the store. Lookup by id goes through the cache manager, with the repository read as the
 * loader. The filtered, paged listing queries the repository table directly and is never cached. A
 * soft delete reuses the update path, so it stamps the update time and clears the cache the same
 * way.
 */
using System;
using System.Data.Entity;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.TransportDestinations.Concrete
{
    public class TransportDestinationDistanceProviderService : 
        Abstract.ITransportDestinationDistanceProviderService
    {
        #region Constants

        #region TransportDestinationDistanceProvider

        /// <summary>
        /// A key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportDestinationDistanceProvider id
        /// </remarks>
        private const string TDDP_BY_ID_KEY = "TMS.TransportDestinationDistanceProviders.id-{0}";
        /// <summary>
        /// A key pattern for clearing cache cache
        /// </summary>
        private const string TDDP_PATTERN_KEY = "TMS.TransportDestinationDistanceProviders.";

        #endregion

        #endregion

        #region Fields

        #region TransportDestinationDistanceProvider

        /// <summary>
        /// Source of every read and write; the paged listing builds its query on its Table.
        /// </summary>
        private readonly IRepository<TransportDestinationDistanceProvider> _transportDestinationDistanceProviderRepository;
        /// <summary>
        /// Holds the per-id entries; keys are built from TDDP_BY_ID_KEY, which starts with
        /// TDDP_PATTERN_KEY, so each prefix removal covers them.
        /// </summary>
        private readonly ICacheManager _cacheManager;

        #endregion

        #endregion

        #region Ctor
               
        /// <summary>
        /// Both dependencies are stored as given with no null check, so a missing one fails only at
        /// first use.
        /// </summary>
        public TransportDestinationDistanceProviderService(
            
            #region TransportDestinationDistanceProvider
            
            IRepository<TransportDestinationDistanceProvider> transportDestinationDistanceProviderRepository,
            ICacheManager cacheManager)
        {
            this._transportDestinationDistanceProviderRepository = transportDestinationDistanceProviderRepository;
            this._cacheManager = cacheManager;

            #endregion
        }

        #endregion

        #region Methods

        #region TransportDestinationDistanceProvider

        /// <summary>
        /// Inserts a transportDestinationDistanceProvider
        /// </summary>
        /// <param name="transportDestinationDistanceProvider">TransportDestinationDistanceProvider entity</param>
        public void InsertTransportDestinationDistanceProvider(
            TransportDestinationDistanceProvider transportDestinationDistanceProvider)
        {
            // A null entity is rejected before any field is set or the store is touched.
            if (transportDestinationDistanceProvider == null)
                throw new ArgumentNullException(nameof(transportDestinationDistanceProvider));

            // The creation stamp uses local server time and overwrites any value the caller
            // already set.
            transportDestinationDistanceProvider.CreatedOn = DateTime.Now;

            // The cache is cleared only after the insert returns; if the repository throws, cached
            // entries stay as they were.
            _transportDestinationDistanceProviderRepository.Insert(transportDestinationDistanceProvider);

            //cache
            _cacheManager.RemoveByPattern(TDDP_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a transportDestinationDistanceProvider
        /// </summary>
        /// <param name="transportDestinationDistanceProvider">TransportDestinationDistanceProvider entity</param>
        public void UpdateTransportDestinationDistanceProvider(
            TransportDestinationDistanceProvider transportDestinationDistanceProvider)
        {
            if (transportDestinationDistanceProvider == null)
                throw new ArgumentNullException(nameof(transportDestinationDistanceProvider));

            // Local time again; soft deletes from DeleteTransportDestinationDistanceProvider also
            // pass through here and get this stamp.
            transportDestinationDistanceProvider.UpdatedOn = DateTime.Now;

            // Clearing by prefix after the write drops the stale by-id entry, e.g. key
            // "TMS.TransportDestinationDistanceProviders.id-7" for id 7.
            _transportDestinationDistanceProviderRepository.Update(transportDestinationDistanceProvider);

            //cache
            _cacheManager.RemoveByPattern(TDDP_PATTERN_KEY);
        }

        /// <summary>
        /// Delets a transportDestinationDistanceProvider
        /// </summary>
        /// <param name="transportDestinationDistanceProvider">TransportDestinationDistanceProvider entity</param>
        /// <param name="isHardDelete">Delete transportDestinationDistanceProvider permanently?</param>
        public void DeleteTransportDestinationDistanceProvider(
            TransportDestinationDistanceProvider transportDestinationDistanceProvider, bool isHardDelete = false)
        {
            if (transportDestinationDistanceProvider == null)
                throw new ArgumentNullException(nameof(transportDestinationDistanceProvider));
            
            // The default is a soft delete: the record stays in the store with IsActive false, so
            // GetTransportDestinationDistanceProviders with showActive true no longer lists it,
            // while GetTransportDestinationDistanceProviderById can still return it.
            if (!isHardDelete)
            {
                transportDestinationDistanceProvider.IsActive = false;
                UpdateTransportDestinationDistanceProvider(transportDestinationDistanceProvider);
                // Returning here skips the cache removal at the end;
                // UpdateTransportDestinationDistanceProvider has already cleared the same prefix.
                return;
            }
            else
            {
                // Permanent removal; unlike the soft path it sets no UpdatedOn, and the cache is
                // cleared just below.
                _transportDestinationDistanceProviderRepository.Delete(transportDestinationDistanceProvider);
            }

            //cache
            _cacheManager.RemoveByPattern(TDDP_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a transportDestinationDistanceProvider
        /// </summary>
        /// <param name="transportDestinationDistanceProviderId">TransportDestinationDistanceProvider Id</param>
        /// <returns>TransportDestinationDistanceProvider entity</returns>
        public TransportDestinationDistanceProvider GetTransportDestinationDistanceProviderById(
            int transportDestinationDistanceProviderId)
        {
            // Zero and negative ids return null at once, without reading the cache or the store.
            if (transportDestinationDistanceProviderId <= 0)
                return null;

            //caching
            string key = string.Format(TDDP_BY_ID_KEY, transportDestinationDistanceProviderId);
            // The repository read runs only through the loader handed to the cache manager, keyed
            // per id; for example, id 12 gives "TMS.TransportDestinationDistanceProviders.id-12".
            return _cacheManager.Get(key,
                                () => _transportDestinationDistanceProviderRepository.GetById(transportDestinationDistanceProviderId));
        }

        /// <summary>
        /// Gets transportDestinationDistanceProviders
        /// </summary>
        /// <param name="providerName">The providerName to filter transportDestinationDistanceProviders</param>
        /// <param name="providerUrl">The providerUrl to filter transportDestinationDistanceProviders</param>
        /// <param name="showActive">A value indicating whether to show transportDestinationDistanceProviders</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportDestinationDistanceProviders</returns>
        public IPagedList<TransportDestinationDistanceProvider> GetTransportDestinationDistanceProviders(
            string providerName = null, string providerUrl = null, bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportDestinationDistanceProviderRepository.Table;
            // showActive true keeps only active rows; false adds no filter, so active and inactive
            // rows are both returned.
            if (showActive)
                query = query.Where(x => x.IsActive);

            // Blank or whitespace-only filters are ignored; otherwise a substring match is
            // applied, so "map" matches any provider name containing it.
            if(!string.IsNullOrWhiteSpace(providerName))
                query = query.Where(x => x.ProviderName.Contains(providerName));

            if (!string.IsNullOrWhiteSpace(providerUrl))
                query = query.Where(x => x.ProviderUrl.Contains(providerUrl));

            // Sorting by name before paging keeps page boundaries consistent between calls with
            // the same filters.
            query = query.OrderBy(x => x.ProviderName);
            // Default pageIndex 0 and pageSize int.MaxValue return every match on one page.
            return new PagedList<TransportDestinationDistanceProvider>(query, pageIndex, pageSize);
        }

        #endregion

        #endregion

    }
}
