/*
 * Manages vehicle status records through a repository and keeps a cache of single records read by
 * id. Insert and update stamp CreatedOn or UpdatedOn from the local clock and write through the
 * repository. They then drop every cached entry under the status key prefix, so later by-id reads
 * go back to the store. Delete either marks the record and goes through the update path, or
 * removes the row and clears the same prefix. The paged listing reads the repository table
 * directly and never touches the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleStatusService : ITransportVehicleStatusService
    {
        /// <summary>
        /// Formatted with the id, so 7 gives TMS.TransportVehicleStatus.id-7, which starts with the
        /// pattern string below; clearing that pattern therefore reaches every by-id entry.
        /// </summary>
        private const string TRANSPORT_VEHICLE_STATUS_BY_ID_KEY = "TMS.TransportVehicleStatus.id-{0}";
        private const string TRANSPORT_VEHICLE_STATUS_PATTERN_KEY = "TMS.TransportVehicleStatus.";

        private readonly IRepository<TransportVehicleStatus> _transportVehicleStatusRepository;
        private readonly ICacheManager _cacheManager;

        public TransportVehicleStatusService(IRepository<TransportVehicleStatus> transportVehicleStatusRepository, ICacheManager cacheManager)
        {
            _transportVehicleStatusRepository = transportVehicleStatusRepository;
            _cacheManager = cacheManager;
        }
        public void InsertTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus)
        {
            if (transportVehicleStatus == null)
                throw new ArgumentNullException("transportVehicleStatus");

            // Local time, not UTC. The cache is cleared only after the repository insert returns,
            // so an insert that throws leaves cached entries untouched.
            transportVehicleStatus.CreatedOn = DateTime.Now;
            _transportVehicleStatusRepository.Insert(transportVehicleStatus);

            //cache
            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_STATUS_PATTERN_KEY);
        }

        public void UpdateTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus)
        {
            if (transportVehicleStatus == null)
                throw new ArgumentNullException("transportVehicleStatus");

            transportVehicleStatus.UpdatedOn = DateTime.Now;
            _transportVehicleStatusRepository.Update(transportVehicleStatus);

            //cache
            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_STATUS_PATTERN_KEY);
        }

        public void DeleteTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus, bool isHardDelete = false)
        {
            if (transportVehicleStatus == null)
                throw new ArgumentNullException("transportVehicleStatus");

            // Soft delete reuses the update method, so the record also gets an UpdatedOn stamp and
            // the cache is cleared there; only the hard delete branch clears the cache itself.
            if (!isHardDelete)
            {
                transportVehicleStatus.IsDeleted = true;
                UpdateTransportVehicleStatus(transportVehicleStatus);
            }
            else
            {
                _transportVehicleStatusRepository.Delete(transportVehicleStatus);

                //cache
                _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_STATUS_PATTERN_KEY);
            }           
        }

        public TransportVehicleStatus GetTransportVehicleStatusById(int transportVehicleStatusId)
        {
            // Zero and negative ids return null without reaching the cache or the repository.
            if (transportVehicleStatusId <= 0)
                return null;

            string key = string.Format(TRANSPORT_VEHICLE_STATUS_BY_ID_KEY, transportVehicleStatusId);
            return _cacheManager.Get(key, () => _transportVehicleStatusRepository.GetById(transportVehicleStatusId));
        }

        public IPagedList<TransportVehicleStatus> GetTransportVehicleStatuses(bool showDeleted = false, bool? isWorking = null,
            string transportVehicleStatusName = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleStatusRepository.Table;

            // Each filter is added as another Where on the same query, and nothing runs until
            // PagedList is built. With the defaults, page 0 of size int.MaxValue holds every
            // undeleted status, ordered by name.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (isWorking.HasValue)
                query = query.Where(x => x.IsWorking == isWorking);

            if (!string.IsNullOrWhiteSpace(transportVehicleStatusName))
                query = query.Where(x => x.TransportVehicleStatusName.Contains(transportVehicleStatusName));

            query = query.OrderBy(x => x.TransportVehicleStatusName);

            var transportVehicleStatuses = new PagedList<TransportVehicleStatus>(query, pageIndex, pageSize);
            return transportVehicleStatuses;
        }
    }
}
