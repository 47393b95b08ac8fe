/*
 * Manages paid road records that link a from and a to transport destination, with station names
 * and a flag for using the same road on the return trip. Insert and update stamp a time, write
 * through the repository, clear all cache entries under the paid road prefix and then publish an
 * entity event. Delete either marks the record deleted or removes it; both paths clear the cache,
 * but only permanent removal publishes an event. Only lookup by id is cached. The paged listing,
 * the lookup by a set of ids and the open query method read the table directly.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportDestinations.Concrete
{
    public class TransportDestinationPaidRoadService : Abstract.ITransportDestinationPaidRoadService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportDestination PaidRoad Id
        /// </remarks>
        private const string TDPR_BY_ID_KEY = "TMS.TransportDestinationPaidRoad.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TDPR_PATTERN_KEY = "TMS.TransportDestinationPaidRoad.";

        #endregion

        #region Fields

        /// <summary>
        /// Source for every read; the listing, the by-ids lookup and Get all build on its Table.
        /// </summary>
        private readonly IRepository<TransportDestinationPaidRoad> _transportDestinationPaidRoadRepository;
        /// <summary>
        /// Holds only by-id entries; TDPR_BY_ID_KEY starts with TDPR_PATTERN_KEY, so each prefix
        /// removal covers them.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Receives inserted, updated and deleted notifications after the repository call has
        /// returned.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependencies are stored without null checks; a missing publisher fails only on a path
        /// that publishes.
        /// </summary>
        public TransportDestinationPaidRoadService(IRepository<TransportDestinationPaidRoad> transportDestinationPaidRoadRepository, ICacheManager cacheManager, IEventPublisher eventPublisher)
        {
            _transportDestinationPaidRoadRepository = transportDestinationPaidRoadRepository;
            this._cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="transportDestinationPaidRoad">TransportDestination PaidRoad to delete</param>
        /// <param name="isHardDelete">Delete permanently or not</param>
        public void DeleteTransportDestinationPaidRoad(
            TransportDestinationPaidRoad transportDestinationPaidRoad, bool isHardDelete = false)
        {
            if (transportDestinationPaidRoad == null)
                throw new ArgumentNullException(nameof(transportDestinationPaidRoad));

            // Soft delete by default: the row stays with IsDeleted true, which
            // GetAllTransportDestinationPaidRoads hides unless showDeleted is set.
            if (!isHardDelete)
            {
                transportDestinationPaidRoad.IsDeleted = true;
                // The repository is called directly rather than through
                // UpdateTransportDestinationPaidRoad, so a soft delete sets no UpdatedOn and
                // publishes no update event.
                _transportDestinationPaidRoadRepository.Update(transportDestinationPaidRoad);
            }
            else
            {
                _transportDestinationPaidRoadRepository.Delete(transportDestinationPaidRoad);

                // Published after the delete, so handlers see an entity that is already gone from
                // the store.
                _eventPublisher.EntityDeleted(transportDestinationPaidRoad);
            }

            //cache
            _cacheManager.RemoveByPattern(TDPR_PATTERN_KEY);
        }

        /// <summary>
        /// Get all
        /// </summary>
        /// <param name="FromTransportDestinationId">From Transport Destination Id</param>
        /// <param name="ToTransportDestinationId">To Transport Destination Id</param>
        /// <param name="FromPaidRoadStationName">From Paid Road Station Name</param>
        /// <param name="ToPaidRoadStationName">To Paid Road Station Name</param>
        /// <param name="isSameRoadUsedForReturn">Is Same Road Used For Return</param>
        /// <param name="showDeleted">Hide delete</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public IPagedList<TransportDestinationPaidRoad> GetAllTransportDestinationPaidRoads(
            int? FromTransportDestinationId = null, int? ToTransportDestinationId = null, 
            string FromPaidRoadStationName = null, string ToPaidRoadStationName = null, 
            bool isSameRoadUsedForReturn = false, bool showDeleted = false, 
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportDestinationPaidRoadRepository.Table;
            // Deleted rows are hidden by default; showDeleted true adds no filter and returns both
            // kinds.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            // Ids that are null, zero or negative leave the matching destination filter out.
            if (FromTransportDestinationId.HasValue && FromTransportDestinationId.Value > 0)
                query = query.Where(x => x.FromTransportDestinationId == FromTransportDestinationId.Value);
            if (ToTransportDestinationId.HasValue && ToTransportDestinationId.Value > 0)
                query = query.Where(x => x.ToTransportDestinationId == ToTransportDestinationId);
            // Both sides are trimmed and lowercased, so " Toll A " matches a stored "North Toll A
            // Gate".
            if (!string.IsNullOrWhiteSpace(FromPaidRoadStationName))
                query = query.Where(x => x.FromPaidRoadStationName.Trim().ToLower().Contains(FromPaidRoadStationName.Trim().ToLower()));
            if (!string.IsNullOrWhiteSpace(ToPaidRoadStationName))
                query = query.Where(x => x.ToPaidRoadStationName.Trim().ToLower().Contains(ToPaidRoadStationName.Trim().ToLower()));
            // Only false filters: false keeps rows whose IsSameRoadUsedForReturn is false, while
            // true adds no filter and returns rows with either value.
            if (!isSameRoadUsedForReturn)
                query = query.Where(x => x.IsSameRoadUsedForReturn == isSameRoadUsedForReturn);

            // Ordering by Id gives paging a fixed order.
            query = query.OrderBy(x => x.Id);
            // Default pageSize int.MaxValue returns all matches on one page.
            return new PagedList<TransportDestinationPaidRoad>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a transport destination paid roead by id
        /// </summary>
        /// <param name="transportDestinationPaidRoadId">Transport destination paid roead id</param>
        /// <returns>TransportDestination PaidRoad</returns>
        public TransportDestinationPaidRoad GetTransportDestinationPaidRoadById(int transportDestinationPaidRoadId)
        {
            // Zero or negative ids return null without touching the cache or the store.
            if (transportDestinationPaidRoadId <= 0)
                return null;

            //caching
            string key = string.Format(TDPR_BY_ID_KEY, transportDestinationPaidRoadId);
            // Id 4 uses key "TMS.TransportDestinationPaidRoad.id-4", and the repository read
            // happens only as the loader given to the cache manager. IsDeleted is not checked, so
            // soft-deleted roads are still returned.
            return _cacheManager.Get(key, () => _transportDestinationPaidRoadRepository.GetById(transportDestinationPaidRoadId));
        }

        /// <summary>
        /// Get transport destinations paid roeads by ids
        /// </summary>
        /// <param name="transportDestinationPaidRoadIds">transport destination paid roe ads ids</param>
        /// <returns>TransportDestination PaidRoads</returns>
        public IList<TransportDestinationPaidRoad> GetTransportDestinationPaidRoadsByIds(int[] transportDestinationPaidRoadIds)
        {
            // A null or empty array returns a new empty list instead of running a query.
            if (transportDestinationPaidRoadIds == null || transportDestinationPaidRoadIds.Length == 0)
                return new List<TransportDestinationPaidRoad>();

            // Not cached and not filtered on IsDeleted; ids with no row are simply absent from the
            // result.
            return _transportDestinationPaidRoadRepository.Table.Where(x => transportDestinationPaidRoadIds.Contains(x.Id)).ToList();
        }

        /// <summary>
        /// Inserts a transport destination paid roead
        /// </summary>
        /// <param name="transportDestinationPaidRoad">TransportDestinationPaidRoad</param>
        public void InsertTransportDestinationPaidRoad(TransportDestinationPaidRoad transportDestinationPaidRoad)
        {
            if (transportDestinationPaidRoad == null)
                throw new ArgumentNullException(nameof(transportDestinationPaidRoad));

            // Local server time, overwriting any value set by the caller.
            transportDestinationPaidRoad.CreatedOn = DateTime.Now;

            // The order is write, then cache clear, then event, so a handler that looks the record
            // up by id finds the old cache entries already removed.
            _transportDestinationPaidRoadRepository.Insert(transportDestinationPaidRoad);

            //cache
            _cacheManager.RemoveByPattern(TDPR_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportDestinationPaidRoad);
        }

        /// <summary>
        /// Updates the transport destination paid roead
        /// </summary>
        /// <param name="transportDestinationPaidRoad">TransportDestinationPaidRoad</param>
        public void UpdateTransportDestinationPaidRoad(TransportDestinationPaidRoad transportDestinationPaidRoad)
        {
            if (transportDestinationPaidRoad == null)
                throw new ArgumentNullException(nameof(transportDestinationPaidRoad));

            // Stamped before the write, so the stored row carries it.
            transportDestinationPaidRoad.UpdatedOn = DateTime.Now;

            // Same order as insert: store first, then cache removal, then the update event.
            _transportDestinationPaidRoadRepository.Update(transportDestinationPaidRoad);

            //cache
            _cacheManager.RemoveByPattern(TDPR_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportDestinationPaidRoad);
        }

        /// <summary>
        /// Returns a query, not results: it runs only when the caller enumerates it, skips the
        /// cache and applies no IsDeleted filter.
        /// </summary>
        public IQueryable<TransportDestinationPaidRoad> Get(
            Expression<System.Func<TransportDestinationPaidRoad, bool>> filter = null)
        {
            // A null filter returns the whole table for the caller to compose further.
            if(filter != null)
                return _transportDestinationPaidRoadRepository.Table.Where(filter);
            return _transportDestinationPaidRoadRepository.Table;
        }

        #endregion

    }
}
