/*
 * Region service for create, update, delete, filtered listing and cached lookup by id. Each write
 * asks the cache manager to remove keys matching the regions prefix, so a later GetRegionById
 * reloads from the repository. GetAllRegions always queries the repository directly and narrows it
 * by the optional filters.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Regions;
using System;
using System.Linq;

namespace CaldeTec.Services.Regions
{
    public class RegionService : IRegionService
    {
        #region Fields
        private const string REGIONS_ALL_KEY = "CaldeTec.regions.all";
        /// <summary>
        /// Formatted with the region id; for id 7 the key is "CaldeTec.regions.id-7".
        /// </summary>
        private const string REGIONS_BY_ID_KEY = "CaldeTec.regions.id-{0}";
        /// <summary>
        /// Both the all key and the by-id keys begin with this prefix, so removing by it covers
        /// both.
        /// </summary>
        private const string REGIONS_PATTERN_KEY = "CaldeTec.regions.";

        private readonly IRepository<Region> _regionRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor
        public RegionService(IRepository<Region> regionRepository, ICacheManager cacheManager)
        {
            _regionRepository = regionRepository;
            _cacheManager = cacheManager;
        }
        #endregion

        #region Methods
        public void InsertRegion(Region regionEntity)
        {
            if (regionEntity == null)
            {
                throw new ArgumentNullException("region");
            }

            regionEntity.CreatedOn = DateTime.Now;
            _regionRepository.Insert(regionEntity);

            // Clears the region cache after the insert so cached lookups reflect the change.
            _cacheManager.RemoveByPattern(REGIONS_PATTERN_KEY);
        }

        public void UpdateRegion(Region regionEntity)
        {
            if (regionEntity == null)
            {
                throw new ArgumentNullException("regionEntity");
            }

            regionEntity.UpdatedOn = DateTime.Now;
            _regionRepository.Update(regionEntity);

            _cacheManager.RemoveByPattern(REGIONS_PATTERN_KEY);
        }

        public void DeleteRegion(Region regionEntity, bool isHardDelete = false)
        {
            if (regionEntity == null)
            {
                throw new ArgumentNullException("region");
            }

            // A soft delete goes through UpdateRegion, which stamps UpdatedOn and clears the
            // cache. The hard-delete path clears the cache itself.
            if (!isHardDelete)
            {
                regionEntity.IsDeleted = true;
                UpdateRegion(regionEntity);
                return;
            }

            _regionRepository.Delete(regionEntity);
            _cacheManager.RemoveByPattern(REGIONS_PATTERN_KEY);
        }

        /// <summary>
        /// Each supplied filter narrows the query with AND. By default, soft-deleted rows are left
        /// out.
        /// </summary>
        public IPagedList<Region> GetAllRegions(
            string name = null,
            int? countryId = null,
            int? cityId = null,
            int? townId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _regionRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Substring match: "Ank" matches a region named "Ankara".
                query = query.Where(x => x.Name.Contains(name));
            }

            // A null or non-positive id skips that filter, so 0 means any country; the city and
            // town filters work the same way.
            if (countryId.HasValue && countryId.Value > 0)
            {
                query = query.Where(x => x.CountryId == countryId.Value);
            }
            if (cityId.HasValue && cityId.Value > 0)
            {
                query = query.Where(x => x.CityId == cityId.Value);
            }
            if (townId.HasValue && townId.Value > 0)
            {
                query = query.Where(x => x.TownId == townId.Value);
            }

            // Ordered by Name. With the default pageSize of int.MaxValue, every row lands on page
            // 0.
            var dataList = new PagedList<Region>(query.OrderBy(x => x.Name), pageIndex, pageSize);
            return dataList;
        }

        /// <summary>
        /// Ids of 0 or less return null without touching the cache. Otherwise the first lookup
        /// loads the region from the repository under its per-id key, and later lookups with the
        /// same id use that cached entry until a write clears the prefix.
        /// </summary>
        public Region GetRegionById(int regionId)
        {
            if (regionId <= 0)
            {
                return null;
            }

            var key = string.Format(REGIONS_BY_ID_KEY, regionId);
            return _cacheManager.Get(key, () =>
            {
                return _regionRepository.GetById(regionId);
            });
        }

        #endregion
    }
}
