/*
 * Stores and looks up distances between pairs of transport destinations, each tied to a distance
 * provider and a validity period. Writes go through the repository and then clear every cache
 * entry under the distances prefix. That prefix covers both the by-id keys and the by-points keys,
 * since both formats start with it. Lookup by id and lookup by begin, end and provider go through
 * the cache manager, with a repository query as the loader. The paged listing and the exact match
 * on validity dates read the table directly and bypass the cache, and deletion here is always
 * permanent.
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
    public class TransportDestinationDistanceService : Abstract.ITransportDestinationDistanceService
    {
        #region Constants
        #region TransportDestinationDistance
        /// <summary>
        /// A key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportDestinationDistance id
        /// </remarks>
        private const string TDD_BY_ID_KEY = "TMS.TransportDestinationDistances.id-{0}";
        /// <summary>
        /// A key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportDestinationDistance id
        /// {1} : End TransportDestinationDistance id
        /// {2} : DistanceProvider id
        /// </remarks>
        private const string TDD_BY_POINTS_KEY = "TMS.TransportDestinationDistances.points-{0}-{1}-{2}";
        /// <summary>
        /// A key pattern for clearing cache cache
        /// </summary>
        private const string TDD_PATTERN_KEY = "TMS.TransportDestinationDistances.";
        #endregion
        #endregion

        #region Fields
        #region TransportDestinationDistance
        /// <summary>
        /// Read and written by every method; the listing and the validity-date lookup query its
        /// Table directly.
        /// </summary>
        private readonly IRepository<TransportDestinationDistance> _transportDestinationDistanceRepository;
        /// <summary>
        /// Shared by both cached lookups; one prefix removal after any write invalidates id keys
        /// and points keys together.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        #endregion
        #endregion

        #region Ctor
        /// <summary>
        /// Dependencies are kept as given, with no null check.
        /// </summary>
        public TransportDestinationDistanceService(
            #region TransportDestinationDistance
            IRepository<TransportDestinationDistance> transportDestinationDistanceRepository,
            ICacheManager cacheManager)
        {
            this._transportDestinationDistanceRepository = transportDestinationDistanceRepository;
            this._cacheManager = cacheManager;
            #endregion
        }
        #endregion

        #region Methods


        #region TransportDestinationDistance


        /// <summary>
        /// Inserts an transportDestionationDistance
        /// </summary>
        /// <param name="transportDestinationDistance">TransportDestinationDistance</param>
        public void InsertTransportDestinationDistance(
            TransportDestinationDistance transportDestinationDistance)
        {
            // Null is rejected before the creation stamp is written.
            if (transportDestinationDistance == null)
                throw new ArgumentNullException(nameof(transportDestinationDistance));

            // Local server time, overwriting any value set by the caller.
            transportDestinationDistance.CreatedOn = DateTime.Now;

            // The insert runs before the cache clear, so any earlier points entry for the same
            // pair is dropped once the new row is stored.
            _transportDestinationDistanceRepository.Insert(transportDestinationDistance);

            //cache
            _cacheManager.RemoveByPattern(TDD_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the transportDestionationDistance
        /// </summary>
        /// <param name="transportDestinationDistance">TransportDestinationDistance Entity</param>
        public void UpdateTransportDestinationDistance(
            TransportDestinationDistance transportDestinationDistance)
        {
            if (transportDestinationDistance == null)
                throw new ArgumentNullException(nameof(transportDestinationDistance));

            // Stamped before the write, so the stored row carries it.
            transportDestinationDistance.UpdatedOn = DateTime.Now;

            // After the update, the prefix removal drops both the id entry and any points entry,
            // so changed begin, end or provider values are not served from a stale key.
            _transportDestinationDistanceRepository.Update(transportDestinationDistance);

            //cache
            _cacheManager.RemoveByPattern(TDD_PATTERN_KEY);
        }

        /// <summary>
        /// Delets the transportDestionationDistance
        /// </summary>
        /// <param name="transportDestinationDistance">TransportDestinationDistance Entity</param>
        public void DeleteTransportDestinationDistance(
            TransportDestinationDistance transportDestinationDistance)
        {
            if (transportDestinationDistance == null)
                throw new ArgumentNullException(nameof(transportDestinationDistance));

            // Always a permanent delete, unlike the provider and paid road services in this
            // document, which default to a soft delete.
            _transportDestinationDistanceRepository.Delete(transportDestinationDistance);

            //cache
            _cacheManager.RemoveByPattern(TDD_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an transportDestionationDistance
        /// </summary>
        /// <param name="transportDestinationDistanceId">TransportDestinationDistance Id</param>
        /// <returns>TransportDestinationDistance Entity</returns>
        public TransportDestinationDistance GetTransportDestinationDistanceById(
            int transportDestinationDistanceId)
        {
            // Zero or negative ids return null without touching the cache or the store.
            if (transportDestinationDistanceId <= 0)
                return null;

            //caching
            string key = string.Format(TDD_BY_ID_KEY, transportDestinationDistanceId);
            // For id 3 the key is "TMS.TransportDestinationDistances.id-3"; the repository read
            // runs only as the loader passed to the cache manager.
            return _cacheManager.Get(key, () => _transportDestinationDistanceRepository.GetById(transportDestinationDistanceId));
        }

        /// <summary>
        /// Gets an transportDestionationDistance
        /// </summary>
        /// <param name="beginTransportDestinationId">TransportDestinationDistance Id</param>
        /// <param name="endTransportDestinationId">End TransportDestinationDistance Id</param>
        /// <param name="providerId">DistanceProvider Id</param>
        /// <returns>TransportDestinationDistance Entity</returns>
        public TransportDestinationDistance GetTransportDestinationDistanceByPoints(
            int beginTransportDestinationId, int endTransportDestinationId, int providerId)
        {
            // Only the two destination ids are checked; providerId is not, so 0 or a negative
            // value goes into the key and the query as it is.
            if (beginTransportDestinationId <= 0 || endTransportDestinationId <= 0)
                return null;

            //caching
            string key = string.Format(TDD_BY_POINTS_KEY, beginTransportDestinationId, endTransportDestinationId, providerId);
            // Direction matters: begin 5, end 9, provider 2 uses key
            // "TMS.TransportDestinationDistances.points-5-9-2" and does not match a row stored
            // from 9 to 5. Validity dates are part of neither the match nor the key, so if several
            // periods exist for the pair and provider, the first row the store returns is the one
            // used.
            return _cacheManager.Get(key, () => _transportDestinationDistanceRepository.Table
                .FirstOrDefault(x => x.BeginTransportDestinationId == beginTransportDestinationId &&
                    x.EndTransportDestinationId == endTransportDestinationId && x.DistanceProviderId == providerId));
        }

        /// <summary>
        /// Gets an transportDestionationDistances
        /// </summary>
        /// <param name="beginTransportDestinationId">TransportDestinationDistance Id</param>
        /// <param name="endTransportDestinationId">End TransportDestinationDistance Id</param>
        /// <param name="distanceProviderId">Distance Provider Id</param>
        /// <param name="distanceAmountFrom">DistanceAmount from</param>
        /// <param name="distanceAmountTo">DistanceAmount to</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>
        /// A list of TransportDestinationDistance
        /// </returns>
        public IPagedList<TransportDestinationDistance> GetTransportDestinationDistances(
            int? beginTransportDestinationId = null, int? endTransportDestinationId = null,
            int? distanceProviderId = null, decimal? distanceAmountFrom = null, decimal? distanceAmountTo = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            // Each null argument leaves its filter out; with all defaults every row is returned,
            // latest validity start first.
            var query = _transportDestinationDistanceRepository.Table;
            if (beginTransportDestinationId.HasValue)
                query = query.Where(x => x.BeginTransportDestinationId == beginTransportDestinationId);
            if (endTransportDestinationId.HasValue)
                query = query.Where(x => x.EndTransportDestinationId == endTransportDestinationId);
            if (distanceProviderId.HasValue)
                query = query.Where(x => x.DistanceProviderId == distanceProviderId);
            // Both amount bounds are inclusive: from 10 and to 50 keep rows whose DistanceAmount
            // is 10, 50 or anything between.
            if (distanceAmountFrom.HasValue)
                query = query.Where(x => x.DistanceAmount >= distanceAmountFrom);
            if (distanceAmountTo.HasValue)
                query = query.Where(x => x.DistanceAmount <= distanceAmountTo);
            // Descending validity start puts the most recent period first and gives paging a
            // defined order.
            query = query.OrderByDescending(x => x.ValidityStartDate);
            // Default pageSize Int32.MaxValue returns all matches on one page.
            return new PagedList<TransportDestinationDistance>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets an transportDestionationDistance
        /// </summary>
        /// <param name="beginTransportDestinationId">Begin TransportDestination Id</param>
        /// <param name="endTransportDestinationId">End TransportDestination Id</param>
        /// <param name="distanceProviderId">Distance Provider Id</param>
        /// <param name="validtyStart">Validity start date</param>
        /// <param name="validtyEnd">Validity end date</param>
        /// <returns>TransportDestinationDistance Entity</returns>
        public TransportDestinationDistance GetTransportDestinationDistance(int beginTransportDestinationId,
            int endTransportDestinationId, int distanceProviderId, DateTime? validtyStart, DateTime? validtyEnd)
        {
            // No cache and no id checks here. It matches begin, end and provider plus both
            // validity dates by exact equality, so any time part on either date must equal the
            // stored value as well.
            return _transportDestinationDistanceRepository.Table
                .Where(x => x.BeginTransportDestinationId == beginTransportDestinationId &&
                    x.EndTransportDestinationId == endTransportDestinationId &&
                    x.DistanceProviderId == distanceProviderId &&
                    x.ValidityStartDate == validtyStart &&
                    x.ValidityEndDate == validtyEnd
                ).FirstOrDefault();
        }
        #endregion

        #endregion

    }
}
