/*
 * Manages formula math operator records: it inserts, updates and deletes them (soft or hard) and
 * reads them through a repository, with single reads by id going through the cache manager.
 * Insert, update and hard delete each clear all cache entries under the shared key prefix after
 * the repository call. Soft delete reaches the same clearing by saving through the update method.
 * Lists are read straight from the repository table rather than the cache, filtered for deleted
 * rows, sorted and paged.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Formulas;
using System;
using System.Linq;

namespace CaldeTec.Services.Formulas
{
    public class FormulaMathOperatorService : IFormulaMathOperatorService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : entity ID
        /// </remarks>
        private const string FORMULA_MATH_OPERATOR_BY_ID_KEY = "TMS.FormulaMathOperator.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string FORMULA_MATH_OPERATOR_PATTERN_KEY = "TMS.FormulaMathOperator.";

        #endregion

        #region Fields

        private readonly IRepository<FormulaMathOperator> _formulaMathOperatorRepository;

        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="formulaMathOperatorRepository">Entity repository</param>
        /// <param name="cacheManager">Cache manager</param>
        public FormulaMathOperatorService(IRepository<FormulaMathOperator> formulaMathOperatorRepository, ICacheManager cacheManager)
        {
            _formulaMathOperatorRepository = formulaMathOperatorRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a formulaMathOperator
        /// </summary>
        /// <param name="formulaMathOperator">FormulaMathOperator</param>
        public virtual void InsertFormulaMathOperator(FormulaMathOperator formulaMathOperator)
        {
            // A null argument is rejected before any timestamp is set or the repository is
            // touched.
            if (formulaMathOperator == null)
                throw new ArgumentNullException("formulaMathOperator");

            //insert
            formulaMathOperator.CreatedOn = DateTime.Now;
            // CreatedOn is stamped with local time just before this call, and the cache is cleared
            // only after it returns, so an insert that throws leaves cached entries in place.
            _formulaMathOperatorRepository.Insert(formulaMathOperator);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_MATH_OPERATOR_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the formulaMathOperator
        /// </summary>
        /// <param name="formulaMathOperator">FormulaMathOperator</param>
        public virtual void UpdateFormulaMathOperator(FormulaMathOperator formulaMathOperator)
        {
            if (formulaMathOperator == null)
                throw new ArgumentNullException("formulaMathOperator");

            //update
            formulaMathOperator.UpdatedOn = DateTime.Now;
            _formulaMathOperatorRepository.Update(formulaMathOperator);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_MATH_OPERATOR_PATTERN_KEY);
        }

        /// <summary>
        /// Soft delete is the default: it sets IsDeleted and saves through
        /// UpdateFormulaMathOperator, which stamps UpdatedOn and clears the cache. Passing true
        /// removes the row through the repository instead.
        /// </summary>
        public virtual void DeleteFormulaMathOperator(FormulaMathOperator formulaMathOperator, bool isHardDelete = false)
        {
            if (formulaMathOperator == null)
            {
                throw new ArgumentNullException("formulaMathOperator");
            }

            if (!isHardDelete)
            {
                formulaMathOperator.IsDeleted = true;
                UpdateFormulaMathOperator(formulaMathOperator);

                return;
            }

            _formulaMathOperatorRepository.Delete(formulaMathOperator);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_MATH_OPERATOR_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a formulaMathOperator
        /// </summary>
        /// <param name="formulaMathOperatorId">FormulaMathOperator identifier</param>
        /// <returns>FormulaMathOperator</returns>
        public virtual FormulaMathOperator GetFormulaMathOperatorById(int formulaMathOperatorId)
        {
            // Ids of zero or below return null without a cache lookup or a repository read.
            if (formulaMathOperatorId <= 0)
                return null;

            // For id 7 the key is "TMS.FormulaMathOperator.id-7", which starts with the pattern
            // key, so clearing by that pattern covers every by-id entry.
            string key = string.Format(FORMULA_MATH_OPERATOR_BY_ID_KEY, formulaMathOperatorId);
            // The cache manager gets the key and a loader delegate that reads the entity by id
            // from the repository.
            return _cacheManager.Get(key, () => _formulaMathOperatorRepository.GetById(formulaMathOperatorId));
        }

        /// <summary>
        /// Gets all formulaMathOperators
        /// </summary>
        /// <param name="showDeleted">A value indicating whether to get deleted entity</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>PagedList of formulaMathOperators</returns>
        public virtual IPagedList<FormulaMathOperator> GetFormulaMathOperators(bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _formulaMathOperatorRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // Ties in DisplayOrder are broken by MathOperatorName, so the page contents follow a
            // fixed order.
            query = query.OrderBy(x => x.DisplayOrder)
                .ThenBy(x => x.MathOperatorName);

            // With the defaults (page 0, page size int.MaxValue) the single page holds every
            // matching row.
            var values = new PagedList<FormulaMathOperator>(query, pageIndex, pageSize);

            return values;
        }

        #endregion Methods
    }
}
