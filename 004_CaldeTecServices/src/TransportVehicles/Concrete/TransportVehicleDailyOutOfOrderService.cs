/*
 * Keeps daily out-of-service records for transport vehicles, using the same write, stamp and
 * cache-removal pattern as the other services. Delete here always removes the row. The listing
 * combines optional filters on vehicle, status, non-working date range and registered warehouse.
 * When a user id is given, it also narrows rows to vehicles linked to that user's authorized
 * destinations and responsible warehouses, loaded through the user service. Results come newest
 * NonWorkingDate first and are then paged.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;
using CaldeTec.Services.Users;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleDailyOutOfOrderService : ITransportVehicleDailyOutOfOrderService
    {
        /// <summary>
        /// For id 7 this gives "TMS.TransportVehicleDailyOutOfOrder.id-7". That begins with the
        /// pattern key below, so writes clear it.
        /// </summary>
        private const string TVDOS_BY_ID_KEY = "TMS.TransportVehicleDailyOutOfOrder.id-{0}";
        private const string TVDOS_PATTERN_KEY = "TMS.TransportVehicleDailyOutOfOrder.";

        private readonly IRepository<TransportVehicleDailyOutOfService> _transportVehicleDailyOutOfServiceRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IUserService _userService;

        public TransportVehicleDailyOutOfOrderService(
            IRepository<TransportVehicleDailyOutOfService> transportVehicleDailyOutOfServiceRepository,
            ICacheManager cacheManager,
            IUserService userService
            )
        {
            _transportVehicleDailyOutOfServiceRepository = transportVehicleDailyOutOfServiceRepository;
            _cacheManager = cacheManager;
            _userService = userService;
        }

        public void InsertTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService)
        {
            if (transportVehicleDailyOutOfService == null)
                throw new ArgumentNullException("transportVehicleDailyOutOfService");

            transportVehicleDailyOutOfService.CreatedOn = DateTime.Now;

            _transportVehicleDailyOutOfServiceRepository.Insert(transportVehicleDailyOutOfService);
            _cacheManager.RemoveByPattern(TVDOS_PATTERN_KEY);
        }

        public void UpdateTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService)
        {
            if (transportVehicleDailyOutOfService == null)
                throw new ArgumentNullException("transportVehicleDailyOutOfService");

            transportVehicleDailyOutOfService.UpdatedOn = DateTime.Now;

            _transportVehicleDailyOutOfServiceRepository.Update(transportVehicleDailyOutOfService);
            _cacheManager.RemoveByPattern(TVDOS_PATTERN_KEY);
        }

        /// <summary>
        /// There is no IsDeleted flag path here: the record is removed from the repository
        /// outright.
        /// </summary>
        public void DeleteTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService)
        {
            if (transportVehicleDailyOutOfService == null)
                throw new ArgumentNullException("transportVehicleDailyOutOfService");

            _transportVehicleDailyOutOfServiceRepository.Delete(transportVehicleDailyOutOfService);
            _cacheManager.RemoveByPattern(TVDOS_PATTERN_KEY);
        }

        public TransportVehicleDailyOutOfService GetTransportVehicleDailyOutOfServiceById(int id)
        {
            if (id <= 0)
                return null;

            string key = string.Format(TVDOS_BY_ID_KEY, id);
            return _cacheManager.Get(key, () => _transportVehicleDailyOutOfServiceRepository.GetById(id));
        }

        public IPagedList<TransportVehicleDailyOutOfService> GetTransportVehicleDailyOutOfServices(
            int? transportVehicleId = null,
            int? transportVehicleStatusId = null,
            DateTime? nonWorkingDateFrom = null,
            DateTime? nonWorkingDateTo = null,
            int? userId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            int? warehouseId = null)
        {
            // Unlike freight prices, no deleted-flag filter is applied, so every row is a
            // candidate.
            var query = _transportVehicleDailyOutOfServiceRepository.Table;

            if (transportVehicleId.HasValue)
                query = query.Where(x => x.TransportVehicleId == transportVehicleId);

            if (transportVehicleStatusId.HasValue)
                query = query.Where(x => x.TransportVehicleStatusId == transportVehicleStatusId);

            // Both date bounds are inclusive; supplying only one leaves the other side open.
            if (nonWorkingDateFrom.HasValue)
                query = query.Where(x => x.NonWorkingDate >= nonWorkingDateFrom);

            if (nonWorkingDateTo.HasValue)
                query = query.Where(x => x.NonWorkingDate <= nonWorkingDateTo);

            // The vehicle must have a destination link that is flagged as a registered warehouse,
            // points at warehouseId, and belongs to this record's own vehicle.
            if (warehouseId.HasValue)
                query = query.Where(a => a.TransportVehicle.TransportVehicleDestinations.Any(x => x.IsRegisteredWarehouse == true && x.TransportDestinationId == warehouseId && x.TransportVehicleId == a.TransportVehicleId));

            if (userId.HasValue)
            {
                // The lines below read collections straight off the returned user, so userId must
                // resolve to an existing user.
                var user = _userService.GetUserById(userId.Value);

                var userResponsableWarehouses = user.UserResponsableWarehouses.ToList();
                var userAuthorizedTransportDestinations = user.AuthorizedTransportDestinations.ToList();

                // Each restriction is added only when its list is non-empty. A user with neither
                // list gets no extra narrowing. With both lists, a row must pass both checks, and
                // each check may be met by a different destination link of the same vehicle.
                if (userAuthorizedTransportDestinations != null && userAuthorizedTransportDestinations.Count > 0)
                {
                    // The in-memory id sequence is used by Contains inside the query, which runs
                    // only when the paged list enumerates it.
                    var userDestinationAuthorizationMappingSelectList = userAuthorizedTransportDestinations.Select(a => a.Id);
                    query = query.Where(a => a.TransportVehicle.TransportVehicleDestinations.Any(x => userDestinationAuthorizationMappingSelectList.Contains(x.TransportDestinationId)));
                }

                if (userResponsableWarehouses != null && userResponsableWarehouses.Count > 0)
                {
                    var userResponsableWarehouseMappingSelectList = userResponsableWarehouses.Select(a => a.Id);
                    // Unlike the authorized-destination check, only links flagged as registered
                    // warehouses count here.
                    query = query.Where(a => a.TransportVehicle.TransportVehicleDestinations.Any(x => x.IsRegisteredWarehouse == true && userResponsableWarehouseMappingSelectList.Contains(x.TransportDestinationId)));
                }
            }

            // Records are sorted by NonWorkingDate descending before paging.
            return new PagedList<TransportVehicleDailyOutOfService>(query.OrderByDescending(x => x.NonWorkingDate), pageIndex, pageSize);
        }
    }
}
