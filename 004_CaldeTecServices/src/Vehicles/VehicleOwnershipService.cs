/*
 * Manages vehicle ownership records with a repository and an id-keyed cache. Writes stamp
 * CreatedOn or UpdatedOn, save through the repository and then clear every cache key under
 * VO_PATTERN_KEY. Single lookups go through the cache by a key built from VO_BY_ID_KEY. Delete is
 * soft by default: it flags IsDeleted and reuses the update path. Besides a paged list, the
 * service exposes the raw table as an IQueryable filtered by an expression the caller supplies.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Vehicles;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Vehicles
{
    public class VehicleOwnershipService : IVehicleOwnershipService
    {
        #region Constants

        private const string VO_BY_ID_KEY = "TMS.VehicleOwnership.id-{0}";
        /// <summary>
        /// The by-id key starts with this prefix (id 3 becomes "TMS.VehicleOwnership.id-3"), so
        /// removing by pattern covers it.
        /// </summary>
        private const string VO_PATTERN_KEY = "TMS.VehicleOwnership.";

        #endregion

        #region Fields

        private readonly IRepository<VehicleOwnership> _vehicleOwnershipRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public VehicleOwnershipService(IRepository<VehicleOwnership> vehicleOwnershipRepository,
            ICacheManager cacheManager)
        {
            _vehicleOwnershipRepository = vehicleOwnershipRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        public void InsertVehicleOwnershipService(VehicleOwnership vehicleOwnership)
        {
            if (vehicleOwnership == null)
                throw new ArgumentNullException("vehicleOwnership");

            vehicleOwnership.CreatedOn = DateTime.Now;
            _vehicleOwnershipRepository.Insert(vehicleOwnership);

            // This runs after the insert, so stale cached ownerships are dropped once the new row
            // exists.
            _cacheManager.RemoveByPattern(VO_PATTERN_KEY);
        }

        public void UpdateVehicleOwnershipService(VehicleOwnership vehicleOwnership)
        {
            if (vehicleOwnership == null)
                throw new ArgumentNullException("vehicleOwnership");

            vehicleOwnership.UpdatedOn = DateTime.Now;
            _vehicleOwnershipRepository.Update(vehicleOwnership);

            _cacheManager.RemoveByPattern(VO_PATTERN_KEY);
        }

        public void DeleteVehicleOwnershipService(VehicleOwnership vehicleOwnership, bool isHardDelete = false)
        {
            if (vehicleOwnership == null)
                throw new ArgumentNullException("vehicleOwnership");

            // The soft path goes through UpdateVehicleOwnershipService, which also clears the
            // cache; the hard path removes the row and clears the cache itself.
            if (!isHardDelete)
            {
                vehicleOwnership.IsDeleted = true;
                UpdateVehicleOwnershipService(vehicleOwnership);
            }
            else
            {
                _vehicleOwnershipRepository.Delete(vehicleOwnership);
                _cacheManager.RemoveByPattern(VO_PATTERN_KEY);
            }
        }

        public VehicleOwnership GetVehicleOwnershipById(int vehicleOwnershipId)
        {
            // Non-positive ids return null before any cache key is formed.
            if (vehicleOwnershipId <= 0)
                return null;

            string key = string.Format(VO_BY_ID_KEY, vehicleOwnershipId);

            return _cacheManager.Get(key, () =>
            {
                return _vehicleOwnershipRepository.GetById(vehicleOwnershipId);
            });
        }

        public IPagedList<VehicleOwnership> GetVehicleOwnerships(string vehicleOwnershipType = null, bool showDeleted = false, 
            int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            var query = _vehicleOwnershipRepository.Table;

            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (!string.IsNullOrWhiteSpace(vehicleOwnershipType))
                query = query.Where(x => x.VehicleOwnershipType.Contains(vehicleOwnershipType));


            // Results are sorted by Id descending, so the highest ids come first. The type filter
            // is a substring match, and deleted rows appear only with showDeleted.
            return new PagedList<VehicleOwnership>(query.OrderByDescending(x => x.Id),pageIndex,pageSize);
        }

        public IQueryable<VehicleOwnership> GetVehicleOwnershipStatuses(Expression<Func<VehicleOwnership, bool>> filter = null)
        {
            // No paging, ordering or IsDeleted filter is applied here. With a null filter the
            // whole table is returned, and the caller composes any further query on it.
            return filter != null ? _vehicleOwnershipRepository.Table.Where(filter) : _vehicleOwnershipRepository.Table;
        }
        #endregion
    }
}
