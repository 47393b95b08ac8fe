/*
 * Stores, updates, deletes and looks up vehicle fuel types. Lookups by id are cached under a
 * per-id key. Every insert, update and delete clears entries matching the shared prefix, so the
 * next lookup reloads from the repository. The listing filters by a name substring, sorts by name
 * and pages, without using the cache. Deletes always remove the row, and no timestamps or entity
 * events are involved.
 */
#region

using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

#endregion

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleFuelTypeService : ITransportVehicleFuelTypeService
    {
        #region Const

        /// <summary>
        /// For example, id 7 gives "TMS.TransportVehicleFuelType.id-7". It starts with
        /// TVFT_PATTERN_KEY, so the prefix clearing below removes it.
        /// </summary>
        private const string TVFT_BY_ID_KEY = "TMS.TransportVehicleFuelType.id-{0}";
        private const string TVFT_PATTERN_KEY = "TMS.TransportVehicleFuelType.";

        #endregion
        
        #region Fields

        private readonly IRepository<TransportVehicleFuelType> _transportVehicleFuelTypeRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        public TransportVehicleFuelTypeService(IRepository<TransportVehicleFuelType> transportVehicleFuelTypeRepository, ICacheManager cacheManager)
        {
            _transportVehicleFuelTypeRepository = transportVehicleFuelTypeRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Operations

        public void InsertTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType)
        {
            if (transportVehicleFuelType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleFuelType));
            }

            _transportVehicleFuelTypeRepository.Insert(transportVehicleFuelType);
            // Clearing by prefix after the write keeps the cached lookup from returning outdated
            // rows. Update and delete do the same.
            _cacheManager.RemoveByPattern(TVFT_PATTERN_KEY);
        }

        public void UpdateTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType)
        {
            if (transportVehicleFuelType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleFuelType));
            }

            _transportVehicleFuelTypeRepository.Update(transportVehicleFuelType);
            _cacheManager.RemoveByPattern(TVFT_PATTERN_KEY);
        }

        public void DeleteTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType)
        {
            if (transportVehicleFuelType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleFuelType));
            }

            _transportVehicleFuelTypeRepository.Delete(transportVehicleFuelType);
            _cacheManager.RemoveByPattern(TVFT_PATTERN_KEY);
        }

        public TransportVehicleFuelType GetTransportVehicleFuelTypeById(int transportVehicleFuelTypeId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (transportVehicleFuelTypeId <= 0)
            {
                return null;
            }

            var key = string.Format(TVFT_BY_ID_KEY, transportVehicleFuelTypeId);
            // On a cache miss the repository is queried and the result is stored under this key.
            var transportVehicleFuelType = _cacheManager.Get(key, () => _transportVehicleFuelTypeRepository.GetById(transportVehicleFuelTypeId));

            return transportVehicleFuelType;
        }

        public IPagedList<TransportVehicleFuelType> GetTransportVehicleFuelTypes(string fuelTypeName = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleFuelTypeRepository.Table;
            // Null, empty or whitespace-only names apply no filter.
            if (!string.IsNullOrWhiteSpace(fuelTypeName))
                query = query.Where(x => x.FuelName.Contains(fuelTypeName));

            // Ordering by name happens before paging so that pages are stable. The default
            // pageSize returns everything on page 0.
            query = query.OrderBy(x => x.FuelName);
            var transportVehicleFuelTypes = new PagedList<TransportVehicleFuelType>(query, pageIndex, pageSize);

            return transportVehicleFuelTypes;
        }
        #endregion
    }
}
