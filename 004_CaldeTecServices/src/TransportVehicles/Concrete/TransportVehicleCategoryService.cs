/*
 * Manages transport vehicle categories through one repository and reads their pallet rows through
 * a second one. Each write goes straight to the category repository and then clears every cache
 * entry whose key starts with the category prefix, so a later by-id read goes back to the
 * repository. Only by-id lookups use the cache. The list methods build a LINQ query on a
 * repository table, add only the filters that were given, sort it and wrap it in a paged list.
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
    public class TransportVehicleCategoryService : ITransportVehicleCategoryService
    {
        private readonly IRepository<TransportVehicleCategory> _transportVehicleCategoryRepository;
        private readonly IRepository<VehicleCategoryPallets> _vehicleCategoryPalletsRepository;
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Formatted with the id, so 7 gives "TMS.TransportVehicleCategory.id-7". That key starts
        /// with TVC_PATTERN_KEY, so each write below clears it.
        /// </summary>
        private const string TVC_BY_ID_KEY = "TMS.TransportVehicleCategory.id-{0}";
        private const string TVC_PATTERN_KEY = "TMS.TransportVehicleCategory.";

        public TransportVehicleCategoryService(IRepository<TransportVehicleCategory> transportVehicleCategoryRepository,
            IRepository<VehicleCategoryPallets> vehicleCategoryPalletsRepository,
            ICacheManager cacheManager)
        {
            this._transportVehicleCategoryRepository = transportVehicleCategoryRepository;
            this._vehicleCategoryPalletsRepository = vehicleCategoryPalletsRepository;
            this._cacheManager = cacheManager;
        }

        public void InsertTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory)
        {
            if (transportVehicleCategory == null)
            {
                throw new ArgumentNullException("transportVehicleType");
            }

            _transportVehicleCategoryRepository.Insert(transportVehicleCategory);

            // Clears the cached by-id entries after the write so GetTransportVehicleCategoryById
            // does not hand out the state from before this insert.
            _cacheManager.RemoveByPattern(TVC_PATTERN_KEY);

        }

        public void UpdateTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory)
        {
            if (transportVehicleCategory == null)
            {
                throw new ArgumentNullException("transportVehicleType");
            }

            _transportVehicleCategoryRepository.Update(transportVehicleCategory);

            _cacheManager.RemoveByPattern(TVC_PATTERN_KEY);
        }

        public void DeleteTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory)
        {
            if (transportVehicleCategory == null)
            {
                throw new ArgumentNullException("transportVehicleType");
            }

            _transportVehicleCategoryRepository.Delete(transportVehicleCategory);

            // A cached entry would otherwise still return the deleted category. Clearing it sends
            // the next lookup to the repository.
            _cacheManager.RemoveByPattern(TVC_PATTERN_KEY);
        }

        public TransportVehicleCategory GetTransportVehicleCategoryById(int transportVehicleCategoryId)
        {
            // Ids of zero or below return null without touching the cache or the repository.
            if (transportVehicleCategoryId <= 0)
            {
                return null;
            }

            string key = string.Format(TVC_BY_ID_KEY, transportVehicleCategoryId);

            // The repository fetch is passed to the cache manager as the loader for this id's key.
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleCategoryRepository.GetById(transportVehicleCategoryId);
            });
        }

        public IPagedList<TransportVehicleCategory> GetAllTranportVehicleCategories(int? classId = null, string categoryDescription = null,
            string categoryCode = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Each filter below narrows this same query, and nothing is read until the paged list
            // is built from it.
            var query = _transportVehicleCategoryRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // A null class id, or one of zero or below, means no class filter.
            if(classId != null && classId > 0)
            {
                query = query.Where(x => x.TransportVehicleClassId == classId.Value);
            }

            // Null, empty or whitespace-only text skips the filter. Any other text is matched as a
            // substring of the description.
            if (!string.IsNullOrWhiteSpace(categoryDescription))
            {
                query = query.Where(x => x.CategoryDescription.Contains(categoryDescription));
            }

            if(!string.IsNullOrWhiteSpace(categoryCode))
            {
                query = query.Where(x => x.CategoryCode.Contains(categoryCode));
            }

            // Sorting by CategoryCode before paging gives the pages a fixed order. With the
            // default pageSize of int.MaxValue, every matching row falls on page 0.
            var sortedList = new PagedList<TransportVehicleCategory>(query.OrderBy(x => x.CategoryCode), pageIndex, pageSize);

            return sortedList;



        }

        /// <summary>
        /// Pallet rows are neither cached nor cleared by the category writes. A null or
        /// non-positive categoryId returns rows for all categories, sorted by Id.
        /// </summary>
        public IPagedList<VehicleCategoryPallets> GetAllVehicleCategoryPallets(int? categoryId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _vehicleCategoryPalletsRepository.Table;

            if (categoryId != null && categoryId > 0)
            {
                query = query.Where(x => x.TransportVehicleCategoryId == categoryId.Value);
            }

            var sortedList = new PagedList<VehicleCategoryPallets>(query.OrderBy(x => x.Id), pageIndex, pageSize);

            return sortedList;

        }

    }
}
