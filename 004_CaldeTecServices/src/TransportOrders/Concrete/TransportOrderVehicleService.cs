/*
 * Stores assignments of vehicles to transport orders through a repository, using the same write
 * pattern as the route service. Each insert, update or delete clears the cached entries under the
 * vehicle key prefix, and inserts, updates and hard deletes publish entity events. Lookups by id
 * are cached, while the latest-assignment lookup and both listings query the repository table
 * directly. By default the listings hide soft-deleted rows and return the newest assignments
 * first.
 */
using System;
using System.Linq;
using CaldeTec.Core.Data;
using CaldeTec.Core;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;
using System.Collections.Generic;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.TransportOrders;


namespace CaldeTec.Services.TransportOrders.Concrete
{
    public class TransportOrderVehicleService : ITransportOrderVehicleService
    {
        #region Constants

        /// <summary>
        /// Key for caching TransportOrderVehicle
        /// </summary>
        /// <remarks>
        /// {0} : TransportOrderVehicle ID
        /// </remarks>
        private const string TOV_BY_ID_KEY = "TMS.TransportOrderVehicle.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TOV_PATTERN_KEY = "TMS.TransportOrderVehicle.";

        #endregion

        #region Fields

        private readonly IRepository<TransportOrderVehicle> _transportOrderVehicleRepository;
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Notified of inserts, updates and hard deletes, but not of soft deletes.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TransportOrderVehicleService(
            IRepository<TransportOrderVehicle> transportOrderVehicleRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            this._transportOrderVehicleRepository = transportOrderVehicleRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        public void InsertTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle)
        {
            if (transportOrderVehicle == null)
                throw new ArgumentNullException("transportOrderVehicle");

            //insert
            _transportOrderVehicleRepository.Insert(transportOrderVehicle);

            //cache
            _cacheManager.RemoveByPattern(TOV_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportOrderVehicle);
        }

        public void UpdateTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle)
        {
            if (transportOrderVehicle == null)
                throw new ArgumentNullException("transportOrderVehicle");

            // Set to the machine's local time before the update is written.
            transportOrderVehicle.RecordUpdateDate = DateTime.Now;

            _transportOrderVehicleRepository.Update(transportOrderVehicle);

            _cacheManager.RemoveByPattern(TOV_PATTERN_KEY);

            _eventPublisher.EntityUpdated(transportOrderVehicle);
        }

        public void DeleteTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle, bool isHardDelete = false)
        {
            if (transportOrderVehicle == null)
                throw new ArgumentNullException("transportOrderVehicle");

            // A soft delete only flags the row and publishes no event; a hard delete removes the
            // row and publishes EntityDeleted.
            if (!isHardDelete)
            {
                transportOrderVehicle.IsDeleted = true;
                _transportOrderVehicleRepository.Update(transportOrderVehicle);
            }
            else
            {
                _transportOrderVehicleRepository.Delete(transportOrderVehicle);
                _eventPublisher.EntityDeleted(transportOrderVehicle);
            }

            // Runs after either branch, so the cached copy under this id is dropped in both cases.
            _cacheManager.RemoveByPattern(TOV_PATTERN_KEY);
        }

        public TransportOrderVehicle GetTransportOrderVehicleById(int transportOrderVehicleId)
{
    // Ids of zero or less return null without a cache or repository call.
    if (transportOrderVehicleId <= 0)
        return null;
    // For id 12 the key is TMS.TransportOrderVehicle.id-12, which starts with the pattern key and
    // is cleared on every write.
    var key = string.Format(TOV_BY_ID_KEY, transportOrderVehicleId);
    // On a cache miss the repository row is loaded and cached; rows flagged IsDeleted are returned
    // as well.
    return _cacheManager.Get(key, () =>
     {
         return _transportOrderVehicleRepository.GetById(transportOrderVehicleId);
     });
}

        /// <summary>
        /// Returns the non-deleted assignment with the latest VehicleAssignedDate for the vehicle,
        /// or null when there is none or the id is not positive. The result is read straight from
        /// the table and bypasses the cache. When two rows share the same date, this query does not
        /// fix which one is returned.
        /// </summary>
        public TransportOrderVehicle GetLastTransportOrderVehicleAssignment(int transportVehicleId)
        {
            if (transportVehicleId <= 0)
                return null;

            return _transportOrderVehicleRepository.Table
                .Where(x => !x.IsDeleted &&
                           x.TransportVehicleId == transportVehicleId)
                .OrderByDescending(x => x.VehicleAssignedDate)
                .FirstOrDefault();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets transport order vehicles
        /// </summary>
        /// <param name="transportOrderId">TransportOrder identifier; 0 to load all</param>
        /// <param name="transportVehicleId">Transport vehicle identifier; 0 to load all</param>
        /// <param name="driverUserId">Driver user identifier; 0 to load all</param>
        /// <param name="planReturnLoad">Plan return load</param>
        /// <param name="vehicleAssignedByUserId">User Id who assigned vehicle</param>
        /// <param name="vehicleAssignedDateFrom">Assignment date from; null to load all</param>
        /// <param name="vehicleAssignedDateTo">Assignment date to; null to load all</param>
        /// <param name="trailerId">Trailer identifier; 0 to load all</param>
        /// <param name="plannedLoadingDateFrom">Planned loading date from; null to load all</param>
        /// <param name="plannedLoadingDateTo">Planned loading date to; null to load all</param>
        /// <param name="showDeleted">A value indicating whether to show deleted TransportOrderVehicles</param>
        /// <param name="showCompletedOrders">A value indicating whether to show only completed orders</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportOrderVehicles</returns>
        public IPagedList<TransportOrderVehicle> GetAllTransportOrderVehicles(int? transportOrderId = null,
            int? transportVehicleId = null, int? driverUserId = null, bool? planReturnLoad = null, 
            int? vehicleAssignedByUserId = null, DateTime? vehicleAssignedDateFrom = null, 
            DateTime? vehicleAssignedDateTo = null, int? trailerId = null, 
            DateTime? plannedLoadingDateFrom = null, DateTime? plannedLoadingDateTo = null,
            bool showDeleted = false, bool? showCompletedOrders = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The id filters apply only to positive values, while the bool and date filters apply
            // whenever a value is given, so planReturnLoad false keeps only rows whose
            // PlanReturnLoad is false.
            var query = _transportOrderVehicleRepository.Table;
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);
            if (transportVehicleId.HasValue && transportVehicleId.Value > 0)
                query = query.Where(x => x.TransportVehicleId == transportVehicleId.Value);
            if (driverUserId.HasValue && driverUserId.Value > 0)
                query = query.Where(x => x.DriverUserId == driverUserId.Value);
                
            if (trailerId.HasValue && trailerId.Value > 0)
                query = query.Where(x => x.TrailerId == trailerId.Value);
            if (planReturnLoad.HasValue)
                query = query.Where(x => x.PlanReturnLoad == planReturnLoad.Value);
            if (vehicleAssignedByUserId.HasValue && vehicleAssignedByUserId.Value > 0)
                query = query.Where(x => x.VehicleAssignedByUserId == vehicleAssignedByUserId.Value);
            // Both bounds are inclusive, and a To value holding only a date means midnight, so
            // assignments later on that day are excluded.
            if (vehicleAssignedDateFrom.HasValue)
                query = query.Where(x => x.VehicleAssignedDate >= vehicleAssignedDateFrom.Value);
            if (vehicleAssignedDateTo.HasValue)
                query = query.Where(x => x.VehicleAssignedDate <= vehicleAssignedDateTo.Value);
            if (plannedLoadingDateFrom.HasValue)
                query = query.Where(x => x.PlannedLoadingDate >= plannedLoadingDateFrom.Value);
            if (plannedLoadingDateTo.HasValue)
                query = query.Where(x => x.PlannedLoadingDate <= plannedLoadingDateTo.Value);

            // When a value is given, cancelled and closed orders are dropped and IsFinalized must
            // equal that value: true keeps finalized orders and false keeps open, unfinalized
            // ones. When it is null, no status filter applies, so cancelled and closed orders are
            // included.
            if(showCompletedOrders.HasValue)
                query = query.Where(x => !x.TransportOrder.TransportOrderStatus.IsCancelled 
                                    && !x.TransportOrder.TransportOrderStatus.IsClosed
                                        && x.TransportOrder.TransportOrderStatus.IsFinalized == showCompletedOrders.Value);

            // Newest assignment first, then paged; the default pageSize returns every match in one
            // page.
            return new PagedList<TransportOrderVehicle>(query.OrderByDescending(x => x.VehicleAssignedDate), pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all transport order vehicles for a list of transport order IDs
        /// </summary>
        /// <param name="transportOrderIds">List of transport order IDs</param>
        /// <param name="showDeleted">A value indicating whether to show deleted records</param>
        /// <returns>List of transport order vehicles</returns>
        public IList<TransportOrderVehicle> GetAllTransportOrderVehiclesByTransportOrderIds(int[] transportOrderIds, bool showDeleted = false)
        {
            // A null or empty array returns a new empty list without querying.
            if (transportOrderIds == null || transportOrderIds.Length == 0)
                return new List<TransportOrderVehicle>();

            // Matches rows whose order id is anywhere in the array; repeated ids in the array do
            // not repeat rows.
            var query = _transportOrderVehicleRepository.Table
                .Where(x => transportOrderIds.Contains(x.TransportOrderId));

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // Returns the full result as a list, not paged, with the newest assignment first.
            return query.OrderByDescending(x => x.VehicleAssignedDate).ToList();
        }

        #endregion
    }
}
