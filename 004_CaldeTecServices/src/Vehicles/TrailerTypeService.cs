/*
 * Manages trailer types with a repository plus a cache for single-id lookups. Reads by id go
 * through the cache under a key built from TRAILER_TYPE_BY_ID_KEY. Every insert, update and delete
 * then clears all keys under TRAILER_TYPE_PATTERN_KEY, so a later lookup has to load again from
 * the repository. The list query skips the cache and reads the table directly.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Vehicles;
using System.Linq;

namespace CaldeTec.Services.Vehicles
{
    public class TrailerTypeService : ITrailerTypeService
    {
        #region Constants

        private const string TRAILER_TYPE_BY_ID_KEY = "TMS.TrailerType.id-{0}";
        /// <summary>
        /// This is the prefix of the by-id key above (id 7 gives "TMS.TrailerType.id-7"), so
        /// removing by this pattern drops every cached single type.
        /// </summary>
        private const string TRAILER_TYPE_PATTERN_KEY = "TMS.TrailerType.";

        #endregion

        #region Fields

        private readonly IRepository<TrailerType> _trailerTypeRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TrailerTypeService(IRepository<TrailerType> trailerTypeRepository,
            ICacheManager cacheManager)
        {
            _trailerTypeRepository = trailerTypeRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        public void InsertTrailerType(TrailerType trailerType)
        {
            if (trailerType == null)
                throw new ArgumentNullException("trailerType");

            trailerType.CreatedOn = DateTime.Now;
            _trailerTypeRepository.Insert(trailerType);

            // The cache is cleared after the write so that a cached copy from before the change is
            // not served.
            _cacheManager.RemoveByPattern(TRAILER_TYPE_PATTERN_KEY);
        }

        public void UpdateTrailerType(TrailerType trailerType)
        {
            if (trailerType == null)
                throw new ArgumentNullException("trailerType");

            trailerType.UpdatedOn = DateTime.Now;
            _trailerTypeRepository.Update(trailerType);

            _cacheManager.RemoveByPattern(TRAILER_TYPE_PATTERN_KEY);
        }

        public void DeleteTrailerType(TrailerType trailerType, bool isHardDelete = false)
        {
            if (trailerType == null)
                throw new ArgumentNullException("trailerType");

            if (!isHardDelete)
            {
                trailerType.IsDeleted = true;
                // Soft delete reuses UpdateTrailerType, which stamps UpdatedOn and clears the
                // cache itself; only the hard-delete branch needs its own RemoveByPattern.
                UpdateTrailerType(trailerType);
            }
            else
            {
                _trailerTypeRepository.Delete(trailerType);
                _cacheManager.RemoveByPattern(TRAILER_TYPE_PATTERN_KEY);
            }
        }

        public TrailerType GetTrailerTypeById(int trailerTypeId)
        {
            if (trailerTypeId <= 0)
                return null;

            string key = string.Format(TRAILER_TYPE_BY_ID_KEY, trailerTypeId);

            // The lambda is the loader handed to the cache manager for this key. Ids of zero or
            // below return null above, before any key is built.
            return _cacheManager.Get(key, () =>
            {
                return _trailerTypeRepository.GetById(trailerTypeId);
            });
        }

        public IPagedList<TrailerType> GetTrailerTypes(string trailerTypeName = null,
            bool showDeleted = false, int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            var query = _trailerTypeRepository.Table;

            // Deleted types are hidden unless showDeleted is true. The name filter matches any
            // TrailerTypeName containing the text, and results come back ordered by name.
            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (!string.IsNullOrWhiteSpace(trailerTypeName))
                query = query.Where(x => x.TrailerTypeName.Contains(trailerTypeName));

            return new PagedList<TrailerType>(query.OrderBy(x => x.TrailerTypeName),pageIndex,pageSize);
        }

        #endregion
    }
}
