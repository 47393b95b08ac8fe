/*
 * Keeps TransportDestinationType records in a repository, stamping CreatedOn or UpdatedOn with
 * local time on writes, and caches single-record lookups by id. Every write, including both delete
 * modes, ends by removing cached entries by a shared key prefix, so later
 * GetTransportDestinationTypeById calls load from the repository again. Soft delete reuses the
 * update path. The paged listing queries the repository directly and is not cached.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.TransportDestinations.Abstract;

namespace CaldeTec.Services.TransportDestinations.Concrete
{
    /// <summary>
    /// Provides transportDestinationTypes service methods.
    /// </summary>
    public class TransportDestinationTypeService : ITransportDestinationTypeService
    {

        #region consts

        /// <summary>
        /// Filling id 7 gives "TMS.TransportDestinationType.id-7", which begins with
        /// TDT_PATTERN_KEY. That shared prefix is what the pattern removal after each write relies
        /// on to reach these entries.
        /// </summary>
        private const string TDT_BY_ID_KEY = "TMS.TransportDestinationType.id-{0}";
        private const string TDT_PATTERN_KEY = "TMS.TransportDestinationType.";
        #endregion

        #region Fields

        private readonly IRepository<TransportDestinationType> _transportDestinationTypeRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        public TransportDestinationTypeService(IRepository<TransportDestinationType> transportDestinationTypeRepository,
            ICacheManager cacheManager)
        {
            _transportDestinationTypeRepository = transportDestinationTypeRepository;
            _cacheManager = cacheManager;
        }

        /// <summary>
        /// InsertTransportDestinationType
        /// </summary>
        /// <param name="transportDestinationType">TransportDestinationType</param>
        public void InsertTransportDestinationType(TransportDestinationType transportDestinationType)
        {
            if (transportDestinationType == null)
                throw new ArgumentNullException("transportDestinationType");
            // DateTime.Now is the server's local time, not UTC.
            transportDestinationType.CreatedOn = DateTime.Now;
            _transportDestinationTypeRepository.Insert(transportDestinationType);

            // The cache is cleared only after the repository insert returns, so a failed insert
            // leaves the cache unchanged.
            _cacheManager.RemoveByPattern(TDT_PATTERN_KEY);
        }

        /// <summary>
        /// UpdateTransportDestinationType
        /// </summary>
        /// <param name="transportDestinationType">TransportDestinationType</param>
        public void UpdateTransportDestinationType(TransportDestinationType transportDestinationType)
        {
            if (transportDestinationType == null)
                throw new ArgumentNullException("transportDestinationType");

            transportDestinationType.UpdatedOn = DateTime.Now;

            _transportDestinationTypeRepository.Update(transportDestinationType);

            _cacheManager.RemoveByPattern(TDT_PATTERN_KEY);

        }

        /// <summary>
        /// DeleteTransportDestinationType
        /// </summary>
        /// <param name="transportDestinationType">TransportDestinationType object</param>
        /// <param name="isHardDelete">true: delete entity;  false: mark IsDeleted as true</param>
        public void DeleteTransportDestinationType(TransportDestinationType transportDestinationType, bool isHardDelete = false)
        {
            if (transportDestinationType == null)
                throw new ArgumentNullException("transportDestinationType");

            if (!isHardDelete)
            {
                transportDestinationType.IsDeleted = true;
                // Soft delete goes through UpdateTransportDestinationType, so it also sets
                // UpdatedOn and clears the cache. The row stays in the repository and is hidden
                // only from listings that leave showDeleted false.
                UpdateTransportDestinationType(transportDestinationType);
            }
            else
            {
                _transportDestinationTypeRepository.Delete(transportDestinationType);
                // Hard delete skips the update path, so UpdatedOn is not set, and it clears the
                // cache itself.
                _cacheManager.RemoveByPattern(TDT_PATTERN_KEY);
            }
        }

        /// <summary>
        /// GetTransportDestinationTypeById
        /// </summary>
        /// <param name="transportDestinationTypeId">TransportDestinationTypeId</param>
        public TransportDestinationType GetTransportDestinationTypeById(int transportDestinationTypeId)
        {
            // A zero or negative id returns null without touching the cache or the repository.
            if (transportDestinationTypeId <= 0)
                return null;

            string key = string.Format(TDT_BY_ID_KEY, transportDestinationTypeId);

            // The repository lookup is passed as a factory that the cache manager runs to fill the
            // entry for this key. Soft-deleted types are returned here too, since no IsDeleted
            // check is made.
            return _cacheManager.Get(key, () => _transportDestinationTypeRepository.GetById(transportDestinationTypeId));
        }

        /// <summary>
        /// Gets all transportDestinationTypes
        /// </summary>
        /// <param name="showDeleted">isDeleted object show</param>
        /// <param name="destinationTypeName">DestinationType name</param>
        public IPagedList<TransportDestinationType> GetTransportDestinationTypes(bool showDeleted = false, string destinationTypeName = null, bool? isWarehouse = null, bool? isStore = null, bool? isRoute = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportDestinationTypeRepository.Table;
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            // A blank or whitespace-only name adds no filter. Otherwise a type is kept when its
            // DestinationTypeName contains the given text.
            if (!String.IsNullOrWhiteSpace(destinationTypeName))
                query = query.Where(x => x.DestinationTypeName.Contains(destinationTypeName));
            // Each nullable flag filters only when set. Null ignores the flag, and true or false
            // keeps only rows with that exact value.
            if (isWarehouse != null)
                query = query.Where(x => x.IsWarehouse == isWarehouse);
            if (isStore != null)
                query = query.Where(x => x.IsStore == isStore);
            if (isRoute != null)
                query = query.Where(x => x.IsRoute == isRoute);

            // Results are ordered by DestinationTypeName before paging, and the listing is built
            // fresh on each call rather than read from the cache.
            return new PagedList<TransportDestinationType>(query.OrderBy(x => x.DestinationTypeName),
                                        pageIndex, pageSize);
        }

    }
}
