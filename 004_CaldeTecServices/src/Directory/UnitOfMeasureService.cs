/*
 * Manages units of measure through a repository, with by-id lookups cached under
 * "TMS.UnitOfMeasure.id-{id}" keys. Insert, update and delete each end by asking the cache manager
 * to remove entries under the "TMS.UnitOfMeasure." prefix, which covers those by-id keys. Deletion
 * is soft by default: the entity is flagged IsDeleted and updated, and the listing hides such rows
 * unless showDeleted is set. A hard delete removes the row through the repository instead. The
 * listing builds filters on an IQueryable and pages the result sorted by name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Caching;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Uom service
    /// </summary>
    public class UnitOfMeasureService : IUnitOfMeasureService
    {
        
        #region Fields
        /// <summary>
        /// Id 5 gives "TMS.UnitOfMeasure.id-5"; it begins with UOM_PATTERN_KEY, so every write
        /// evicts it.
        /// </summary>
        private const string UOM_BY_ID_KEY = "TMS.UnitOfMeasure.id-{0}";
        private const string UOM_PATTERN_KEY = "TMS.UnitOfMeasure.";

        private readonly IRepository<UnitOfMeasure> _uomRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="uomRepository">Uom repository</param>
        /// <param name="cacheManager">Cache manager</param>
        public UnitOfMeasureService(IRepository<UnitOfMeasure> uomRepository, ICacheManager cacheManager)
        {
            this._uomRepository = uomRepository;
            this._cacheManager = cacheManager;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts a uom
        /// </summary>
        /// <param name="unitOfMeasure">UnitOfMeasure</param>
        public void InsertUnitOfMeasure(UnitOfMeasure unitOfMeasure)
        {
            // A null unit throws before the repository write and the cache eviction.
            if (unitOfMeasure == null)
                throw new ArgumentNullException("unitOfMeasure");

            // If Insert throws, the cache eviction below does not run.
            _uomRepository.Insert(unitOfMeasure);

            //cache
            _cacheManager.RemoveByPattern(UOM_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the UnitOfMeasure
        /// </summary>
        /// <param name="unitOfMeasure">UnitOfMeasure</param>
        public void UpdateUnitOfMeasure(UnitOfMeasure unitOfMeasure)
        {
            if (unitOfMeasure == null)
                throw new ArgumentNullException("unitOfMeasure");

            // On success, the cached by-id entry for this unit is evicted with the rest of the
            // prefix.
            _uomRepository.Update(unitOfMeasure);

            //cache
            _cacheManager.RemoveByPattern(UOM_PATTERN_KEY);
        }

        /// <summary>
        /// Delete a UnitOfMeasure
        /// </summary>
        /// <param name="unitOfMeasure">UnitOfMeasure</param>
        /// <param name="isHardDelete">Hard deleting indicator</param>
        public void DeleteUnitOfMeasure(UnitOfMeasure unitOfMeasure, bool isHardDelete = false)
        {
            // The null check comes before the flag is set, so a null argument never reaches the
            // IsDeleted assignment.
            if (unitOfMeasure == null)
                throw new ArgumentNullException("unitOfMeasure");

            // With the default isHardDelete of false, the row stays in the table and only its flag
            // changes.
            if (!isHardDelete)
            {
                // This sets the flag on the caller's own object, so the caller sees IsDeleted true
                // even if the Update below throws.
                unitOfMeasure.IsDeleted = true;
                _uomRepository.Update(unitOfMeasure);
            }
            else
            {
                // A hard delete goes through the repository's Delete, with no IsDeleted change.
                _uomRepository.Delete(unitOfMeasure);
            }

            //cache
            _cacheManager.RemoveByPattern(UOM_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a uom
        /// </summary>
        /// <param name="unitOfMeasureId">UnitOfMeasure identifier</param>
        /// <returns>UnitOfMeasure</returns>
        public UnitOfMeasure GetUnitOfMeasureById(int unitOfMeasureId)
        {
            // Ids of zero or below return null without a cache or repository call.
            if (unitOfMeasureId <= 0)
                return null;

            string key = string.Format(UOM_BY_ID_KEY, unitOfMeasureId);
            // The lookup does not check IsDeleted, so a soft-deleted unit is still returned by id.
            return _cacheManager.Get(key, () =>
            {
                return _uomRepository.GetById(unitOfMeasureId);
            });
        }

        /// <summary>
        /// Gets all uoms
        /// </summary>
        /// <param name="measureName"> UOM name</param>
        /// <param name="showActive">show active uom</param>
        /// <param name="isWeight">Show with weight attribute</param>
        /// <param name="isVolume">Show with volume attribute</param>
        /// <param name="showDeleted">Show deleted uom</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Uom</returns>
        public IPagedList<UnitOfMeasure> GetAllUnitOfMeasures(string measureName = null,
            bool showActive = true,
            bool? isWeight = null,
            bool? isVolume = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _uomRepository.Table;

            // With showActive true only active units are listed; false lists active and inactive
            // units.
            if (showActive)
                query = query.Where(x => x.IsActive);

            // Soft-deleted rows are hidden unless showDeleted is true.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (!string.IsNullOrWhiteSpace(measureName))
                query = query.Where(x => x.MeasureName.Contains(measureName));

            // A null isWeight applies no filter; true or false keeps only units whose IsWeight
            // matches exactly. isVolume below works the same way.
            if (isWeight != null)
                query = query.Where(x => x.IsWeight == isWeight);

            if (isVolume != null)
                query = query.Where(x => x.IsVolume == isVolume);

            // Sorted by name only; units with the same name have no further ordering key.
            query = query.OrderBy(x => x.MeasureName);

            // With the default pageSize of int.MaxValue, all matches come back on page 0.
            return new PagedList<UnitOfMeasure>(query, pageIndex, pageSize);
        }
        #endregion
    }
}
