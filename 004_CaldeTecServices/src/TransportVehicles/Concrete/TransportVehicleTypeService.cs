/*
 * Serves two related record kinds, vehicle types and box types, each with its own repository,
 * cache key family and insert, update, delete, by-id and paged listing methods. Writes go straight
 * to the repository and then clear the cache prefix of their own kind only. By-id reads go through
 * the cache manager, with the repository lookup passed in as the loader. The listings stack
 * filters on the repository table, order the result and page it, without using the cache. Box
 * types point to a vehicle type through TransportVehicleTypeId, which the box listing can filter
 * on.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleTypeService : ITransportVehicleTypeService
    {
        private const string TVT_BY_ID_KEY = "TMS.TransportVehicleType.id-{0}";
        /// <summary>
        /// The two pattern strings differ after TMS.TransportVehicle, so as prefixes neither
        /// matches the other's keys. Changing a vehicle type leaves cached box types in place, and
        /// the reverse holds too.
        /// </summary>
        private const string TVT_PATTERN_KEY = "TMS.TransportVehicleType.";

        private const string TVBT_BY_ID_KEY = "TMS.TransportVehicleBoxType.id-{0}";
        private const string TVBT_PATTERN_KEY = "TMS.TransportVehicleBoxType.";

        private readonly IRepository<TransportVehicleType> _transportVehicleTypeRepository;
        private readonly IRepository<TransportVehicleBoxType> _transportVehicleBoxTypeRepository;
        private readonly ICacheManager _cacheManager;

        public TransportVehicleTypeService(IRepository<TransportVehicleType> transportVehicleTypeRepository, IRepository<TransportVehicleBoxType> transportVehicleBoxTypeRepository, ICacheManager cacheManager)
        {
            _transportVehicleTypeRepository = transportVehicleTypeRepository;
            _transportVehicleBoxTypeRepository = transportVehicleBoxTypeRepository;
            _cacheManager = cacheManager;
        }

        public void InsertTransportVehicleType(TransportVehicleType transportVehicleType)
        {
            if (transportVehicleType == null)
                throw new ArgumentNullException("transportVehicleType");

            // Unlike the status and toll type services, no CreatedOn stamp is set before the
            // write.
            _transportVehicleTypeRepository.Insert(transportVehicleType);

            //cache
            _cacheManager.RemoveByPattern(TVT_PATTERN_KEY);
        }

        public void UpdateTransportVehicleType(TransportVehicleType transportVehicleType)
        {
            if (transportVehicleType == null)
                throw new ArgumentNullException("transportVehicleType");

            _transportVehicleTypeRepository.Update(transportVehicleType);

            //cache
            _cacheManager.RemoveByPattern(TVT_PATTERN_KEY);
        }

        public void DeleteTransportVehicleType(TransportVehicleType transportVehicleType, bool isHardDelete = false)
        {
            if (transportVehicleType == null)
                throw new ArgumentNullException("transportVehicleType");

            // Soft delete sets IsDeleted and goes through UpdateTransportVehicleType, which also
            // clears the type cache; the hard branch has to clear that cache itself after removing
            // the row.
            if (!isHardDelete)
            {
                transportVehicleType.IsDeleted = true;
                UpdateTransportVehicleType(transportVehicleType);
            }
            else
            {
                _transportVehicleTypeRepository.Delete(transportVehicleType);

                //cache
                _cacheManager.RemoveByPattern(TVT_PATTERN_KEY);
            }            
        }

        public TransportVehicleType GetTransportVehicleTypeById(int transportVehicleTypeId)
        {
            // Ids of zero or below return null without a cache lookup.
            if (transportVehicleTypeId <= 0)
                return null;

            string key = string.Format(TVT_BY_ID_KEY, transportVehicleTypeId);
            // A key such as TMS.TransportVehicleType.id-3 falls under TVT_PATTERN_KEY, so any
            // vehicle type write evicts it.
            return _cacheManager.Get(key, () => _transportVehicleTypeRepository.GetById(transportVehicleTypeId));
        }

        public IPagedList<TransportVehicleType> GetAllTransportVehicleTypes(string vehicleTypeDescription = null,
            decimal? capacityWeightFrom = null, decimal? capacityWeightTo = null, bool showDeleted = false, bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleTypeRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // When showActive is true, inactive types are hidden. False adds no condition, so
            // active and inactive types come back together rather than inactive ones only.
            if (showActive)
                query = query.Where(x => x.IsActive);

            if (!string.IsNullOrWhiteSpace(vehicleTypeDescription))
                query = query.Where(x => x.VehicleTypeDescription.Contains(vehicleTypeDescription));

            // Zero or negative bounds count as unset. With from 5 and to 20, only types whose
            // CapacityWeightTon is between 5 and 20 inclusive remain; with from 20 and to 5, both
            // conditions apply and nothing matches.
            if (capacityWeightFrom.HasValue && capacityWeightFrom.Value > 0)
                query = query.Where(x => x.CapacityWeightTon >= capacityWeightFrom.Value);

            if (capacityWeightTo.HasValue && capacityWeightTo.Value > 0)
                query = query.Where(x => x.CapacityWeightTon <= capacityWeightTo.Value);

            query = query.OrderBy(x => x.VehicleTypeDescription);

            var transportVehicleTypes = new PagedList<TransportVehicleType>(query, pageIndex, pageSize);
            return transportVehicleTypes;            
        }

        /// <summary>
        /// Unlike the listing, this applies no IsDeleted or IsActive condition, so soft-deleted and
        /// inactive types are included unless the filter excludes them.
        /// </summary>
        public IQueryable<TransportVehicleType> Get(System.Linq.Expressions.Expression<Func<TransportVehicleType, bool>> filter = null)
        {
            var query = _transportVehicleTypeRepository.Table;

            if (filter != null)
                query = query.Where(filter);

            return query;
        }

        #region TransportVehicleBoxType

        public void InsertTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType)
        {
            if (transportVehicleBoxType == null)
                throw new ArgumentNullException("transportVehicleBoxType");

            _transportVehicleBoxTypeRepository.Insert(transportVehicleBoxType);

            //cache
            _cacheManager.RemoveByPattern(TVBT_PATTERN_KEY);
        }

        public void UpdateTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType)
        {
            if (transportVehicleBoxType == null)
                throw new ArgumentNullException("transportVehicleBoxType");

            _transportVehicleBoxTypeRepository.Update(transportVehicleBoxType);

            //cache
            _cacheManager.RemoveByPattern(TVBT_PATTERN_KEY);
        }

        public void DeleteTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType, bool isHardDelete = false)
        {
            if (transportVehicleBoxType == null)
                throw new ArgumentNullException("transportVehicleBoxType");

            if (!isHardDelete)
            {
                transportVehicleBoxType.IsDeleted = true;
                // Going through UpdateTransportVehicleBoxType clears the box type cache; the
                // vehicle type cache is not touched.
                UpdateTransportVehicleBoxType(transportVehicleBoxType);
            }
            else
            {
                _transportVehicleBoxTypeRepository.Delete(transportVehicleBoxType);

                //cache
                _cacheManager.RemoveByPattern(TVBT_PATTERN_KEY);
            }
        }

        public TransportVehicleBoxType GetTransportVehicleBoxTypeById(int transportVehicleBoxTypeId)
        {
            if (transportVehicleBoxTypeId <= 0)
                return null;

            string key = string.Format(TVBT_BY_ID_KEY, transportVehicleBoxTypeId);
            // Cached under the box type family, for example TMS.TransportVehicleBoxType.id-4,
            // which only box type writes evict.
            return _cacheManager.Get(key, () => _transportVehicleBoxTypeRepository.GetById(transportVehicleBoxTypeId));
        }

        public IPagedList<TransportVehicleBoxType> GetAllTransportVehicleBoxTypes(int? transportVehicleTypeId = null, string boxType = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleBoxTypeRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (showActive)
                query = query.Where(x => x.IsActive);

            // A type id of zero or below is ignored, which returns box types of every vehicle
            // type.
            if (transportVehicleTypeId.HasValue && transportVehicleTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId.Value);

            if (!string.IsNullOrWhiteSpace(boxType))
                query = query.Where(x => x.BoxType.Contains(boxType));

            // Ordering is applied before PagedList is built, so each page is a slice of the sorted
            // result. With the defaults, all matching box types come back in one page.
            query = query.OrderBy(x => x.BoxType);

            var transportVehicleBoxTypes = new PagedList<TransportVehicleBoxType>(query, pageIndex, pageSize);
            return transportVehicleBoxTypes;
        }

        #endregion
    }
}
