/*
 * Manages formula records through a repository: a cached read by id, insert, update, soft or hard
 * delete and a filtered, paged list. It also finds and assigns the default formula. Write methods
 * stamp timestamps and clear all cache entries under the formula key prefix. SetDefaultFormula
 * runs a stored procedure with the chosen formula id and the current user's id when settings allow
 * it and the data provider supports stored procedures. Otherwise it clears the default flag on
 * every other formula row, one update at a time. GetDefaultFormula and GetFormulas read the table
 * directly and bypass the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Data;
using System;
using System.Data;
using System.Linq;

namespace CaldeTec.Services.Formulas
{
    public class FormulaService : IFormulaService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : entity ID
        /// </remarks>
        private const string FORMULA_BY_ID_KEY = "TMS.Formula.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string FORMULA_PATTERN_KEY = "TMS.Formula.";

		#endregion

		#region Fields

		private readonly IRepository<Formula> _formulaRepository;

        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// Decides whether the stored procedure path can be used and creates the parameters passed
        /// to it.
        /// </summary>
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;
        /// <summary>
        /// Supplies the current user id that SetDefaultFormula records in both of its branches.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly CommonSettings _commonSettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="formulaRepository">Entity repository</param>
        /// <param name="cacheManager">Cache manager</param>
        public FormulaService(IRepository<Formula> formulaRepository, ICacheManager cacheManager, IDataProvider dataProvider, IDbContext dbContext, IWorkContext workContext, CommonSettings commonSettings)
        {
            _formulaRepository = formulaRepository;
            _cacheManager = cacheManager;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
            _workContext = workContext;
            _commonSettings = commonSettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a formula
        /// </summary>
        /// <param name="formula">Formula</param>
        public virtual void InsertFormula(Formula formula)
        {
            if (formula == null)
                throw new ArgumentNullException("formula");

            //insert
            formula.CreatedOn = DateTime.Now;
            _formulaRepository.Insert(formula);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the formula
        /// </summary>
        /// <param name="formula">Formula</param>
        public virtual void UpdateFormula(Formula formula)
        {
            if (formula == null)
                throw new ArgumentNullException("formula");

            //update
            formula.UpdatedOn = DateTime.Now;
            _formulaRepository.Update(formula);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PATTERN_KEY);
        }

        /// <summary>
        /// Soft delete by default: IsDeleted is set and the entity is saved through UpdateFormula,
        /// so UpdatedOn is stamped and the cache cleared there.
        /// </summary>
        public virtual void DeleteFormula(Formula formula, bool isHardDelete = false)
        {
            if (formula == null)
            {
                throw new ArgumentNullException("formula");
            }

            if (!isHardDelete)
            {
                formula.IsDeleted = true;
                UpdateFormula(formula);

                return;
            }

            _formulaRepository.Delete(formula);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a formula
        /// </summary>
        /// <param name="formulaId">Formula identifier</param>
        /// <returns>Formula</returns>
        public virtual Formula GetFormulaById(int formulaId)
        {
            // Ids of zero or below return null before any cache or repository access.
            if (formulaId <= 0)
                return null;

            // For id 4 the key is "TMS.Formula.id-4", which starts with the prefix cleared by
            // every write in this class.
            string key = string.Format(FORMULA_BY_ID_KEY, formulaId);
            return _cacheManager.Get(key, () => _formulaRepository.GetById(formulaId));
        }

		/// <summary>
		/// Returns a non-deleted formula flagged IsDefault, or null if there is none. No ordering
		/// is applied, so if several rows carry the flag, which one is returned is left to the
		/// database.
		/// </summary>
		public virtual Formula GetDefaultFormula()
		{
			var query = _formulaRepository.Table
				.Where(x => !x.IsDeleted && x.IsDefault);

			return query.FirstOrDefault();
		}

		/// <summary>
		/// Gets all formulas
		/// </summary>
		/// <param name="formulaName">Formula name</param>
		/// <param name="transportDestinationId">Transport destination identifier</param>
		/// <param name="transportVehicleTypeId">Transport vehicle type identifier</param>
		/// <param name="isDefault">Is default</param>
		/// <param name="showDeleted">A value indicating whether to get deleted entities</param>
		/// <param name="pageIndex">Page index</param>
		/// <param name="pageSize">Page size</param>
		/// <returns>PagedList of formulas</returns>
		public virtual IPagedList<Formula> GetFormulas(string formulaName = null, int? transportDestinationId = null, int? transportVehicleTypeId = null, bool? isDefault = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _formulaRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

			// Null or whitespace-only names skip this filter; otherwise the formula name must
			// contain the text as a substring.
			if (!string.IsNullOrWhiteSpace(formulaName))
			{
				query = query.Where(x => x.FormulaName.Contains(formulaName));
			}

			// Supplied filters combine with AND; for example, destination 3 with isDefault true
			// returns only default formulas for destination 3.
			if (transportDestinationId.HasValue)
			{
				query = query.Where(x => x.TransportDestinationId == transportDestinationId);
			}

			if(transportVehicleTypeId.HasValue)
			{
				query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId);
			}

			if(isDefault.HasValue)
			{
				query = query.Where(x => x.IsDefault == isDefault);
			}

			query = query
				.OrderBy(x => x.FormulaName);

            var values = new PagedList<Formula>(query, pageIndex, pageSize);

            return values;
        }

		public virtual void SetDefaultFormula(int defaultFormulaId)
		{
			// Both the setting and the provider's support must be true to take the stored
			// procedure path.
			if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
			{
				var paramFormulaId = _dataProvider.GetParameter();
				paramFormulaId.ParameterName = "formulaId";
				paramFormulaId.DbType = DbType.Int32;
				paramFormulaId.Value = defaultFormulaId;

				var paramCurretnUserId = _dataProvider.GetParameter();
				paramCurretnUserId.ParameterName = "currentUserId";
				paramCurretnUserId.DbType = DbType.Int32;
				// Reading CurrentUser.Id requires a current user in the work context, here and in
				// the other branch.
				paramCurretnUserId.Value = _workContext.CurrentUser.Id;

				//long-running
				_dbContext.ExecuteSqlCommand("EXEC [SP_SetDefaultFormula] @formulaId, @currentUserId", false, 600, paramFormulaId, paramCurretnUserId);
			}
			else
			{
				//stored procedures aren't supported. Use LINQ
				var formulas = _formulaRepository.Table
								.Where(x => x.Id != defaultFormulaId);

				// Only formulas other than defaultFormulaId are changed, deleted ones included
				// since there is no IsDeleted filter. The formula with defaultFormulaId is not
				// modified in this branch.
				foreach (var formula in formulas)
				{
					formula.IsDefault = false;
					formula.LastUpdatedByUserId = _workContext.CurrentUser.Id;

					// Each row goes through UpdateFormula, so each one gets UpdatedOn stamped and
					// triggers its own cache clear.
					UpdateFormula(formula);
				}
			}
		}

		#endregion Methods
	}
}
