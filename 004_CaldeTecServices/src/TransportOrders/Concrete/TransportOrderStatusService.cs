using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.TransportOrders.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportOrders.Concrete
{
    /// <summary>
    /// Provides transport order status services
    /// </summary>
    public class TransportOrderStatusService : ITransportOrderStatusService
    {
        #region Constants

        #region Cache key's

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : transport order status Id
        /// </remarks>
        private const string TOS_BY_ID_KEY = "TMS.TransportOrderStatus.id-{0}";

        /// <summary>
        /// Pattern key for clearing cache
        /// </summary>
        private const string TOS_PATTERN_KEY = "TMS.TransportOrderStatus.";

        #endregion

        #endregion

        #region Fields

        private readonly IRepository<TransportOrderStatus> _transportOrderStatusRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        ///  Ctor
        /// </summary>
        /// <param name="transportOrderStatusRepository">Transport order status repository</param>
        /// <param name="cacheManager">Cache manager</param>
        public TransportOrderStatusService(IRepository<TransportOrderStatus> transportOrderStatusRepository,
            ICacheManager cacheManager)
        {
            _transportOrderStatusRepository = transportOrderStatusRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a transport order status
        /// </summary>
        /// <param name="transportOrderStatus">Transport order status to insert</param>
        public void InsertTransportOrderStatus(TransportOrderStatus transportOrderStatus)
        {
            if (transportOrderStatus == null)
            {
                throw new ArgumentNullException(nameof(transportOrderStatus));
            }

            // The cache is cleared after the write, so the next by-id read reloads from the
            // repository instead of returning the old entity.
            _transportOrderStatusRepository.Insert(transportOrderStatus);

            //clear cache
            _cacheManager.RemoveByPattern(TOS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a transport order status
        /// </summary>
        /// <param name="transportOrderStatus">Transport order status to update</param>
        public void UpdateTransportOrderStatus(TransportOrderStatus transportOrderStatus)
        {
            if (transportOrderStatus == null)
            {
                throw new ArgumentNullException(nameof(transportOrderStatus));
            }

            // Update clears all cached statuses, not only this id's key, because everything sits
            // under the same pattern.
            _transportOrderStatusRepository.Update(transportOrderStatus);

            //clear cache
            _cacheManager.RemoveByPattern(TOS_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes transport order status
        /// </summary>
        /// <param name="transportOrderStatus">Transport order status to delete</param>
        public void DeleteTransportOrderStatus(TransportOrderStatus transportOrderStatus)
        {
            if (transportOrderStatus == null)
            {
                throw new ArgumentNullException(nameof(transportOrderStatus));
            }

            _transportOrderStatusRepository.Delete(transportOrderStatus);

            //clear cache
            _cacheManager.RemoveByPattern(TOS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a transport order status with specified id
        /// </summary>
        /// <param name="transportOrderStatusId">The transport order status identifier</param>
        /// <returns>transport order status or null if not found</returns>
        public TransportOrderStatus GetTransportOrderStatusById(int transportOrderStatusId)
        {
            // Zero or negative ids return null without touching the cache or the repository.
            if (transportOrderStatusId <= 0)
            {
                return null;
            }

            // For id 7 the key is "TMS.TransportOrderStatus.id-7". It starts with TOS_PATTERN_KEY,
            // so any insert, update or delete clears it.
            var key = string.Format(TOS_BY_ID_KEY, transportOrderStatusId);
            return _cacheManager.Get(key, () => _transportOrderStatusRepository.GetById(transportOrderStatusId));
        }

        /// <summary>
        /// Gets all transport order status
        /// </summary>
        /// <param name="transportOrderStatusDescription">Transport order status description</param>
        /// <param name="isDefaultStatus">filter by IsDefaultStatus true or false</param>
        /// <param name="isVehicleAssigned">filter by IsVehicleAssigned true or false</param>
        /// <param name="isFinalized">filter by IsFinalized true or false</param>
        /// <param name="isClosed">filter by IsClosed true or false</param>
        /// <param name="isCancelled">filter by IsCancelled true or false</param>
        /// <param name="isMoving">filter by IsMoving true or false</param>
        /// <param name="showActive">
        /// True if active transport order status should be load
        /// </param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Transport order statuses</returns>
        public IPagedList<TransportOrderStatus> GetAllTransportOrderStatus(string transportOrderStatusDescription = null,
            bool? isDefaultStatus = null, bool? isVehicleAssigned = null, bool? isFinalized = null,
            bool? isClosed = null, bool? isCancelled = null, bool? isMoving = null,
            bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The filters add to each other. A null flag or blank description adds no condition.
            var query = _transportOrderStatusRepository.Table;
            if (showActive)
            {
                // With showActive false the query returns active and inactive statuses together,
                // not only inactive ones.
                query = query.Where(x => x.IsActive);
            }
            if (!string.IsNullOrWhiteSpace(transportOrderStatusDescription))
            {
                // Whitespace-only text counts as no filter. Otherwise the match is on a substring
                // of the description.
                query = query.Where(x => x.TransportOrderStatusDescription.Contains(transportOrderStatusDescription));
            }
            if (isDefaultStatus != null)
            {
                // Value is only read after the null check above, so the captured nullable never
                // throws here.
                query = query.Where(x => x.IsDefaultStatus == isDefaultStatus.Value);
            }
            if (isVehicleAssigned != null)
            {
                query = query.Where(x => x.IsVehicleAssigned == isVehicleAssigned.Value);
            }
            if (isFinalized != null)
            {
                query = query.Where(x => x.IsFinalized == isFinalized.Value);
            }
            if (isClosed != null)
            {
                query = query.Where(x => x.IsClosed == isClosed.Value);
            }
            if (isCancelled != null)
            {
                query = query.Where(x => x.IsCancelled == isCancelled.Value);
            }
            if (isMoving != null)
            {
                query = query.Where(x => x.IsMoving == isMoving.Value);
            }

            // A fixed order keeps pages consistent between calls. Statuses with the same
            // DisplayOrder are ordered by description.
            query = query.OrderBy(x => x.DisplayOrder).ThenBy(x => x.TransportOrderStatusDescription);
            var transportOrderStatuses = new PagedList<TransportOrderStatus>(query, pageIndex, pageSize);
            return transportOrderStatuses;
        }

        #endregion
    }
}
