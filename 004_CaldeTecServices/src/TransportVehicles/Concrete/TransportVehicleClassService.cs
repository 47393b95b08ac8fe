/*
 * Keeps transport vehicle classes in a repository and caches single classes by id. Insert, update
 * and delete each write through the repository. Each then clears every cache key starting with
 * "TMS.TransportVehicleClass.", which covers the by-id keys, so the next
 * GetTransportVehicleClassById reloads the row. Listing builds a filtered LINQ query on the table,
 * orders it by legal class code and pages it, without using the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleClassService : ITransportVehicleClassService
    {
        private readonly IRepository<TransportVehicleClass> _transportVehicleClassRepository;
        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// With id 12 this becomes "TMS.TransportVehicleClass.id-12", which the pattern key below
        /// matches as a prefix.
        /// </summary>
        private const string TRANSPORT_VEHICLE_CLASS_BY_ID_KEY = "TMS.TransportVehicleClass.id-{0}";
        private const string TRANSPORT_VEHICLE_CLASS_PATTERN_KEY = "TMS.TransportVehicleClass.";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transportVehicleClassRepository"></param>
        /// <param name="cacheManager"></param>
        public TransportVehicleClassService(IRepository<TransportVehicleClass> transportVehicleClassRepository, ICacheManager cacheManager)
        {
            this._transportVehicleClassRepository = transportVehicleClassRepository;
            this._cacheManager = cacheManager;
        }

        /// <summary>
        /// Save transport vehicle class
        /// </summary>
        /// <param name="transportVehicleClass"></param>
        public void InsertTransportVehicleClass(TransportVehicleClass transportVehicleClass)
        {
            if (transportVehicleClass == null)
            {
                throw new ArgumentNullException("transportVehicleClass");
            }

            _transportVehicleClassRepository.Insert(transportVehicleClass);

            // Clears the by-id entries after the write so cached reads match the repository again.
            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLASS_PATTERN_KEY);
        }
        
        /// <summary>
        /// Update transport vehicle class
        /// </summary>
        /// <param name="transportVehicleClass"></param>
        public void UpdateTransportVehicleClass(TransportVehicleClass transportVehicleClass)
        {
            if (transportVehicleClass == null)
            {
                throw new ArgumentNullException("transportVehicleClass");
            }

            _transportVehicleClassRepository.Update(transportVehicleClass);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLASS_PATTERN_KEY);
        }
        
        /// <summary>
        /// Delete transport vehicle class
        /// </summary>
        /// <param name="transportVehicleClass"></param>
        public void DeleteTransportVehicleClass(TransportVehicleClass transportVehicleClass)
        {
            if (transportVehicleClass == null)
            {
                throw new ArgumentNullException("transportVehicleClass");
            }

            // This calls repository Delete rather than setting a flag. The cache is then cleared
            // so the id no longer resolves from a stale entry.
            _transportVehicleClassRepository.Delete(transportVehicleClass);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLASS_PATTERN_KEY);
        }

        /// <summary>
        /// Retrieve transport vehicle class by spceified id
        /// </summary>
        /// <param name="transportVehicleClassId"></param>
        /// <returns></returns>
        public TransportVehicleClass GetTransportVehicleClassById(int transportVehicleClassId)
        {
            // Non-positive ids return null before any cache or repository access.
            if (transportVehicleClassId <= 0)
            {
                return null;
            }

            string key = string.Format(TRANSPORT_VEHICLE_CLASS_BY_ID_KEY, transportVehicleClassId);

            // The repository fetch is handed to the cache manager as the loader for this id's key.
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleClassRepository.GetById(transportVehicleClassId);
            });
        }

        /// <summary>
        /// Unlike the category listing, there is no deleted filter here. legalClassCode is only
        /// checked for null, so 0 is a real filter value.
        /// </summary>
        public IPagedList<TransportVehicleClass> GetTransportVehicleClasses(string vehicleClassName = null, int? legalClassCode = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleClassRepository.Table;

            // Name matching is a substring test. It is skipped for null, empty or whitespace-only
            // input.
            if (!string.IsNullOrWhiteSpace(vehicleClassName))
                query = query.Where(x => x.VehicleClassName.Contains(vehicleClassName));

            if (legalClassCode != null)
                query = query.Where(x => x.LegalClassCode == legalClassCode);
            
            
            // Ordering by LegalClassCode before paging keeps each page's content fixed. The
            // int.MaxValue default page size returns all matches on page 0.
            var sortedList = new PagedList<TransportVehicleClass>(query.OrderBy(x => x.LegalClassCode), pageIndex, pageSize);

            return sortedList;

        }

    }
}
