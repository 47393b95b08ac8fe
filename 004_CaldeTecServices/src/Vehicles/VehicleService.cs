/*
 * Manages vehicle brands and their models through two repositories, with a shared cache in front
 * of the by-id lookups. Insert and update stamp RecordUpdateDate, write through the repository,
 * and then remove every cached entry for that entity type so the next by-id read reloads it.
 * Deletes only set IsDeleted and save by default, and remove the row only when a hard delete is
 * requested. List methods build a filtered, name-ordered query on the repository table and hand it
 * to PagedList, without going through the cache.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Services.Vehicles
{
    /// <summary>
    /// Araç servisi implementation
    /// </summary>
    public class VehicleService : IVehicleService
    {
        #region Constants
        /// <summary>
        /// Formatted with the id, so brand 7 is cached as "TMS.VehicleBrand.id-7", which contains
        /// VB_PATTERN_KEY and is therefore removed whenever brand entries are cleared by pattern.
        /// </summary>
        private const string VB_BY_ID_KEY = "TMS.VehicleBrand.id-{0}";
        private const string VB_PATTERN_KEY = "TMS.VehicleBrand.";
        /// <summary>
        /// Model keys read like "TMS.VehicleBrandModel.id-3"; the brand pattern "TMS.VehicleBrand."
        /// does not occur in this text because "Model" follows "VehicleBrand" instead of a dot, so
        /// clearing brands does not remove cached models.
        /// </summary>
        private const string VBM_BY_ID_KEY = "TMS.VehicleBrandModel.id-{0}";
        private const string VBM_PATTERN_KEY = "TMS.VehicleBrandModel.";
        #endregion

        #region Fields
        private readonly IRepository<VehicleBrand> _vehicleBrandRepository;
        private readonly IRepository<VehicleBrandModel> _vehicleBrandModelRepository;
        /// <summary>
        /// One cache instance serves both entity types; the separate key prefixes keep their
        /// entries apart.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor
        public VehicleService(IRepository<VehicleBrand> vehicleBrandRepository,
            IRepository<VehicleBrandModel> vehicleBrandModelRepository,
            ICacheManager cacheManager)
        {
            _vehicleBrandRepository = vehicleBrandRepository;
            _vehicleBrandModelRepository = vehicleBrandModelRepository;
            _cacheManager = cacheManager;
        }
        #endregion

        #region VehicleBrand Methods

        /// <summary>
        /// Araç markası ekle
        /// </summary>
        /// <param name="vehicleBrand">Araç markası</param>
        public void InsertVehicleBrand(VehicleBrand vehicleBrand)
        {
            if (vehicleBrand == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrand));
            }

            // The timestamp is set on the caller's object before the write, using local server
            // time.
            vehicleBrand.RecordUpdateDate = DateTime.Now;
            _vehicleBrandRepository.Insert(vehicleBrand);
            // The cache is cleared after the repository write, so the next GetVehicleBrandById
            // misses and loads the stored record.
            _cacheManager.RemoveByPattern(VB_PATTERN_KEY);
        }

        /// <summary>
        /// Araç markasını güncelle
        /// </summary>
        /// <param name="vehicleBrand">Araç markası</param>
        public void UpdateVehicleBrand(VehicleBrand vehicleBrand)
        {
            if (vehicleBrand == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrand));
            }

            vehicleBrand.RecordUpdateDate = DateTime.Now;
            _vehicleBrandRepository.Update(vehicleBrand);
            _cacheManager.RemoveByPattern(VB_PATTERN_KEY);
        }

        /// <summary>
        /// Araç markası sil
        /// </summary>
        /// <param name="vehicleBrand">Araç markası</param>
        /// <param name="isHardDelete">Hard delete</param>
        public void DeleteVehicleBrand(VehicleBrand vehicleBrand, bool isHardDelete = false)
        {
            if (vehicleBrand == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrand));
            }

            // A soft delete keeps the row with IsDeleted set, so GetVehicleBrandById can still
            // return it, because that lookup does not filter on IsDeleted; only the list queries
            // hide it.
            if (!isHardDelete)
            {
                vehicleBrand.IsDeleted = true;
                _vehicleBrandRepository.Update(vehicleBrand);
            }
            else
            {
                _vehicleBrandRepository.Delete(vehicleBrand);
            }

            // Cleared for both delete paths, so a by-id read does not return the brand as it was
            // before the delete from cache.
            _cacheManager.RemoveByPattern(VB_PATTERN_KEY);
        }

        /// <summary>
        /// ID'ye göre araç markası getir
        /// </summary>
        /// <param name="vehicleBrandId">Araç markası ID</param>
        /// <returns>Araç markası</returns>
        public VehicleBrand GetVehicleBrandById(int vehicleBrandId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (vehicleBrandId <= 0)
            {
                return null;
            }

            string key = string.Format(VB_BY_ID_KEY, vehicleBrandId);
            // On a cache miss the factory loads the brand by id from the repository, and the cache
            // manager holds the result under this id's key.
            return _cacheManager.Get(key, () => _vehicleBrandRepository.GetById(vehicleBrandId));
        }

        /// <summary>
        /// Tüm araç markalarını getir
        /// </summary>
        /// <param name="brandName">Marka adı filtresi</param>
        /// <param name="showDeleted">Silinmiş kayıtları göster</param>
        /// <param name="pageIndex">Sayfa indeksi</param>
        /// <param name="pageSize">Sayfa boyutu</param>
        /// <returns>Araç markaları</returns>
        public IPagedList<VehicleBrand> GetAllVehicleBrands(string brandName = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The query stays deferred; each Where below adds a condition, and nothing runs until
            // PagedList reads it.
            var query = _vehicleBrandRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // A null, empty or blank name skips the filter; otherwise any brand whose name
            // contains the text matches, e.g. "Ford" matches "Ford Otosan".
            if (!string.IsNullOrWhiteSpace(brandName))
            {
                query = query.Where(x => x.BrandName.Contains(brandName));
            }

            // Ordering by name before paging keeps page boundaries consistent between calls with
            // different page indexes.
            query = query.OrderBy(x => x.BrandName);

            // With the defaults, pageIndex 0 and pageSize int.MaxValue, the request asks for every
            // matching brand in one page.
            return new PagedList<VehicleBrand>(query, pageIndex, pageSize);
        }

        #endregion

        #region VehicleBrandModel Methods

        /// <summary>
        /// Araç marka modeli ekle
        /// </summary>
        /// <param name="vehicleBrandModel">Araç marka modeli</param>
        public void InsertVehicleBrandModel(VehicleBrandModel vehicleBrandModel)
        {
            if (vehicleBrandModel == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrandModel));
            }

            // Same pattern as brands: stamp, write, then clear only the model cache entries.
            vehicleBrandModel.RecordUpdateDate = DateTime.Now;
            _vehicleBrandModelRepository.Insert(vehicleBrandModel);
            _cacheManager.RemoveByPattern(VBM_PATTERN_KEY);
        }

        /// <summary>
        /// Araç marka modelini güncelle
        /// </summary>
        /// <param name="vehicleBrandModel">Araç marka modeli</param>
        public void UpdateVehicleBrandModel(VehicleBrandModel vehicleBrandModel)
        {
            if (vehicleBrandModel == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrandModel));
            }

            vehicleBrandModel.RecordUpdateDate = DateTime.Now;
            _vehicleBrandModelRepository.Update(vehicleBrandModel);
            _cacheManager.RemoveByPattern(VBM_PATTERN_KEY);
        }

        /// <summary>
        /// Araç marka modeli sil
        /// </summary>
        /// <param name="vehicleBrandModel">Araç marka modeli</param>
        /// <param name="isHardDelete">Hard delete</param>
        public void DeleteVehicleBrandModel(VehicleBrandModel vehicleBrandModel, bool isHardDelete = false)
        {
            if (vehicleBrandModel == null)
            {
                throw new ArgumentNullException(nameof(vehicleBrandModel));
            }

            // Soft delete marks the model and saves it; the row remains and a by-id lookup still
            // finds it, while the list methods hide it unless showDeleted is true.
            if (!isHardDelete)
            {
                vehicleBrandModel.IsDeleted = true;
                _vehicleBrandModelRepository.Update(vehicleBrandModel);
            }
            else
            {
                _vehicleBrandModelRepository.Delete(vehicleBrandModel);
            }

            // Runs after either delete path, so cached copies of the model are dropped in both
            // cases.
            _cacheManager.RemoveByPattern(VBM_PATTERN_KEY);
        }

        /// <summary>
        /// ID'ye göre araç marka modeli getir
        /// </summary>
        /// <param name="vehicleBrandModelId">Araç marka modeli ID</param>
        /// <returns>Araç marka modeli</returns>
        public VehicleBrandModel GetVehicleBrandModelById(int vehicleBrandModelId)
        {
            // Ids of zero or less short-circuit to null, so no cache key is built for them.
            if (vehicleBrandModelId <= 0)
            {
                return null;
            }

            string key = string.Format(VBM_BY_ID_KEY, vehicleBrandModelId);
            // A miss loads the model by id from the repository and caches it under the
            // model-specific key.
            return _cacheManager.Get(key, () => _vehicleBrandModelRepository.GetById(vehicleBrandModelId));
        }

        /// <summary>
        /// Tüm araç marka modellerini getir (marka ID'ye göre)
        /// </summary>
        /// <param name="vehicleBrandId">Araç marka ID</param>
        /// <param name="modelName">Model adı filtresi</param>
        /// <param name="maxLoadingCapacityFrom">Maksimum yük kapasitesi (min)</param>
        /// <param name="maxLoadingCapacityTo">Maksimum yük kapasitesi (max)</param>
        /// <param name="showDeleted">Silinmiş kayıtları göster</param>
        /// <param name="pageIndex">Sayfa indeksi</param>
        /// <param name="pageSize">Sayfa boyutu</param>
        /// <returns>Araç marka modelleri</returns>
        public IPagedList<VehicleBrandModel> GetAllVehicleBrandModels(int vehicleBrandId, string modelName = null,
            int? maxLoadingCapacityFrom = null, int? maxLoadingCapacityTo = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Results are limited to one brand; unlike the by-id lookups, a brand id of zero or
            // less is not rejected and simply matches whatever models carry that id.
            var query = _vehicleBrandModelRepository.Table.Where(x => x.VehicleBrandId == vehicleBrandId);

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (!string.IsNullOrWhiteSpace(modelName))
            {
                query = query.Where(x => x.ModelName.Contains(modelName));
            }

            // Both capacity bounds are inclusive and independent: From 1000 and To 5000 keep
            // models with capacity 1000 and 5000, while a From greater than To matches nothing.
            if (maxLoadingCapacityFrom.HasValue)
            {
                query = query.Where(x => x.MaxLoadingCapacity >= maxLoadingCapacityFrom.Value);
            }

            if (maxLoadingCapacityTo.HasValue)
            {
                query = query.Where(x => x.MaxLoadingCapacity <= maxLoadingCapacityTo.Value);
            }

            // Sorting by model name before paging gives each page a stable position in the result.
            query = query.OrderBy(x => x.ModelName);

            return new PagedList<VehicleBrandModel>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Tüm araç marka modellerini getir (tüm markalar)
        /// </summary>
        /// <param name="modelName">Model adı filtresi</param>
        /// <param name="maxLoadingCapacityFrom">Maksimum yük kapasitesi (min)</param>
        /// <param name="maxLoadingCapacityTo">Maksimum yük kapasitesi (max)</param>
        /// <param name="showDeleted">Silinmiş kayıtları göster</param>
        /// <param name="pageIndex">Sayfa indeksi</param>
        /// <param name="pageSize">Sayfa boyutu</param>
        /// <returns>Araç marka modelleri</returns>
        public IPagedList<VehicleBrandModel> GetAllVehicleBrandModels(string modelName = null,
            int? maxLoadingCapacityFrom = null, int? maxLoadingCapacityTo = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Same filters as the brand-scoped overload, but across all brands, since there is no
            // VehicleBrandId condition.
            var query = _vehicleBrandModelRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (!string.IsNullOrWhiteSpace(modelName))
            {
                query = query.Where(x => x.ModelName.Contains(modelName));
            }

            // An unset bound leaves that side of the capacity range open, e.g. only To 3000 keeps
            // every model up to and including 3000.
            if (maxLoadingCapacityFrom.HasValue)
            {
                query = query.Where(x => x.MaxLoadingCapacity >= maxLoadingCapacityFrom.Value);
            }

            if (maxLoadingCapacityTo.HasValue)
            {
                query = query.Where(x => x.MaxLoadingCapacity <= maxLoadingCapacityTo.Value);
            }

            query = query.OrderBy(x => x.ModelName);

            // With the default pageSize of int.MaxValue, every matching model across all brands is
            // requested in one page.
            return new PagedList<VehicleBrandModel>(query, pageIndex, pageSize);
        }

        #endregion


    }
}
