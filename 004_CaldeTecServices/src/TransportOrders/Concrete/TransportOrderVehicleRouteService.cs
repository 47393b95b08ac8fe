/*
 * Stores the vehicle routes of transport orders through a repository and issues sequential
 * delivery numbers. Every insert, update or delete clears all cached entries under the route key
 * prefix, so a later lookup by id reloads from the repository. Lookups by id go through the cache,
 * while the filtered listing queries the repository table directly and is not cached. Delivery
 * numbers come from a counter kept in the settings store, which is read and advanced under a lock
 * shared by every instance in the process.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Configuration;
using CaldeTec.Data;

namespace CaldeTec.Services.TransportOrders.Concrete
{
    public class TransportOrderVehicleRouteService : ITransportOrderVehicleRouteService
    {
         #region Constants

        /// <summary>
        /// Key for caching TransportOrderVehicleRoute
        /// </summary>
        /// <remarks>
        /// {0} : TransportOrderVehicleRoute ID
        /// </remarks>
        private const string TOVR_BY_ID_KEY = "TMS.TransportOrderVehicleRoute.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TOVR_PATTERN_KEY = "TMS.TransportOrderVehicleRoute.";

        #endregion

        #region Fields

        private readonly IRepository<TransportOrderVehicleRoute> _transportOrderVehicleRouteRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly ISettingService _settingService;
        private readonly IDbContext _dbContext;
        private readonly IDataProvider _dataProvider;

        /// <summary>
        /// Used as the fallback counter when no stored setting row is found, and as the object
        /// written back with the advanced counter.
        /// </summary>
        private readonly TransportSettings _transportSettings;

        /// <summary>
        /// Static, so one lock serializes delivery number issuing across all instances of this
        /// service in the process; it does not coordinate separate processes.
        /// </summary>
        private static readonly object _deliveryNumberLock = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TransportOrderVehicleRouteService(
            IRepository<TransportOrderVehicleRoute> transportOrderVehicleRouteRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher, ISettingService settingService, IDbContext dbContext, IDataProvider dataProvider, TransportSettings transportSettings)
        {
            this._transportOrderVehicleRouteRepository = transportOrderVehicleRouteRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
            this._settingService = settingService;
            this._dbContext = dbContext;
            this._dataProvider = dataProvider;
            this._transportSettings = transportSettings;
        }

        #endregion

        #region Methods

        public void InsertTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute)
        {
            if (transportOrderVehicleRoute == null)
                throw new ArgumentNullException("transportOrderVehicleRoute");

            //insert
            _transportOrderVehicleRouteRepository.Insert(transportOrderVehicleRoute);

            //cache
            _cacheManager.RemoveByPattern(TOVR_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportOrderVehicleRoute);
        }

        public void UpdateTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute)
        {
            if (transportOrderVehicleRoute == null)
                throw new ArgumentNullException("transportOrderVehicleRoute");

            // Set to the machine's local time before the write, so the stored row carries it.
            transportOrderVehicleRoute.RecordUpdateDate = DateTime.Now;

            _transportOrderVehicleRouteRepository.Update(transportOrderVehicleRoute);

            _cacheManager.RemoveByPattern(TOVR_PATTERN_KEY);

            _eventPublisher.EntityUpdated(transportOrderVehicleRoute);
        }

        public void DeleteTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute, bool isHardDelete = false)
        {
            if (transportOrderVehicleRoute == null)
                throw new ArgumentNullException("transportOrderVehicleRoute");

            // A soft delete only flags the row through an update and publishes no EntityDeleted
            // event; only a hard delete removes the row and publishes that event.
            if (!isHardDelete)
            {
                transportOrderVehicleRoute.IsDeleted = true;
                _transportOrderVehicleRouteRepository.Update(transportOrderVehicleRoute);
            }
            else
            {
                _transportOrderVehicleRouteRepository.Delete(transportOrderVehicleRoute);
                _eventPublisher.EntityDeleted(transportOrderVehicleRoute);
            }

            // Runs after either branch, so the cached entry for this id is dropped whether the row
            // was flagged or removed.
            _cacheManager.RemoveByPattern(TOVR_PATTERN_KEY);
        }

        public TransportOrderVehicleRoute GetTransportOrderVehicleRouteById(int transportOrderVehicleRouteId)
{
    // Ids of zero or less return null without a cache or repository call.
    if (transportOrderVehicleRouteId <= 0)
        return null;
    // For id 7 the key is TMS.TransportOrderVehicleRoute.id-7, which starts with the pattern key
    // and is therefore cleared by each write above.
    var key = string.Format(TOVR_BY_ID_KEY, transportOrderVehicleRouteId);
    // On a cache miss the repository lookup runs and its result is cached under the key; a row
    // flagged IsDeleted is still returned.
    return _cacheManager.Get(key, () =>
     {
         return _transportOrderVehicleRouteRepository.GetById(transportOrderVehicleRouteId);
     });
}

        /// <summary>
        /// Returns the current number and stores the next one, so each call uses up one number.
        /// </summary>
        public string GetCurrentDeliveryNumber()
        {
            lock (_deliveryNumberLock)
            {
            // The counter is read again from the database inside the lock: the settings of this
            // request were loaded when it began, and another request may have issued numbers since.
            var nameParameter = _dataProvider.GetParameter();
            nameParameter.ParameterName = "name";
            nameParameter.Value = "transportsettings.deliverynumber";
            var storedNumber = _dbContext.SqlQuery<string>("SELECT Value FROM Setting WHERE Name = @name", nameParameter).FirstOrDefault();
            // A missing setting row falls back to the injected settings value; a stored value that
            // is not a whole number makes Convert.ToInt32 throw before anything is saved.
            int currentNumber = storedNumber != null ? Convert.ToInt32(storedNumber) : _transportSettings.DeliveryNumber;
            // TN, then today's two-digit year and month, then the counter padded to at least four
            // digits: counter 42 ends in 0042, and counter 12345 keeps all five digits; the
            // counter is not reset when the month changes.
            String formattedDeliveryNumber= string.Format("TN{0:yy}{0:MM}{1:0000}", DateTime.Today, currentNumber);
            // Counter plus one is saved inside the lock before returning, so within one process
            // the next caller reads the advanced value and never gets the same number.
            _transportSettings.DeliveryNumber = currentNumber + 1;
            _settingService.SaveSetting(_transportSettings);
            return formattedDeliveryNumber;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets transport order vehicle routes
        /// </summary>
        /// <param name="transportOrderId">TransportOrder identifier; 0 to load all</param>
        /// <param name="transportOrderVehicleId">TransportOrderVehicle identifier; 0 to load all</param>
        /// <param name="transportRequestDestinationId">TransportRequestDestination identifier; 0 to load all</param>
        /// <param name="transportStatusId">Transport status identifier; 0 to load all</param>
        /// <param name="showDeleted">A value indicating whether to show deleted TransportOrderVehicleRoutes</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportOrderVehicleRoutes</returns>
        public IPagedList<TransportOrderVehicleRoute> GetAllTransportOrderVehicleRoutes(int? transportOrderId = null,
            int? transportOrderVehicleId = null, int? transportRequestDestinationId = null ,int? transportStatusId = null,
            bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Each id filter is skipped when its argument is null or not positive, so 0 or null
            // leaves that column unrestricted.
            var query = _transportOrderVehicleRouteRepository.Table;
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);
            if (transportOrderVehicleId.HasValue && transportOrderVehicleId.Value > 0)
                query = query.Where(x => x.TransportOrderVehicleId == transportOrderVehicleId);
            if (transportRequestDestinationId.HasValue && transportRequestDestinationId.Value > 0) 
                query = query.Where(x => x.TransportRequestDestinationId == transportRequestDestinationId.Value);
            // Filter by transport status Id
                if (transportStatusId.HasValue && transportStatusId.Value > 0)
                    query = query.Where(x => x.TransportStatusId == transportStatusId.Value);

            // Sorted by the stop order of the linked destination, then paged; with the default
            // pageSize of int.MaxValue, every matching row comes back in one page.
            return new PagedList<TransportOrderVehicleRoute>(query
                .OrderBy(x => x.TransportRequestDestination.TransportationRouteSequence),pageIndex, pageSize);
        }

        #endregion
    }
}
