/*
 * Manages formula parameter records with the same insert, update, soft or hard delete, cached
 * by-id read and paged list pattern as FormulaMathOperatorService. It also runs caller-supplied
 * SQL queries that each return one decimal amount. Each Calculate method takes the query text and
 * a positional object array and turns the entries into named SQL parameters in its own fixed
 * order. It then runs the query through the database context and returns the first value. Id-like
 * entries pass through GetDefaultParameter, which turns non-positive ids into SQL NULL, while date
 * entries are converted with Convert.ToDateTime.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Data;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace CaldeTec.Services.Formulas
{
    public class FormulaParameterService : IFormulaParameterService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : entity ID
        /// </remarks>
        private const string FORMULA_PARAMETER_BY_ID_KEY = "TMS.FormulaParameter.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string FORMULA_PARAMETER_PATTERN_KEY = "TMS.FormulaParameter.";

        #endregion

        #region Fields

        private readonly IRepository<FormulaParameter> _formulaParameterRepository;

        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// Used only by the Calculate methods to run raw SQL; the record methods go through the
        /// repository.
        /// </summary>
        private readonly IDbContext _dbContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="formulaParameterRepository">Entity repository</param>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="dbContext">Database context</param>
        public FormulaParameterService(IRepository<FormulaParameter> formulaParameterRepository, ICacheManager cacheManager, IDbContext dbContext)
        {
            _formulaParameterRepository = formulaParameterRepository;
            _cacheManager = cacheManager;
            _dbContext = dbContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a formulaParameter
        /// </summary>
        /// <param name="formulaParameter">FormulaParameter</param>
        public virtual void InsertFormulaParameter(FormulaParameter formulaParameter)
        {
            if (formulaParameter == null)
                throw new ArgumentNullException("formulaParameter");

            //insert
            formulaParameter.CreatedOn = DateTime.Now;
            // CreatedOn is set with local time before the insert, and the cache is cleared only
            // once the insert has returned.
            _formulaParameterRepository.Insert(formulaParameter);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PARAMETER_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the formulaParameter
        /// </summary>
        /// <param name="formulaParameter">FormulaParameter</param>
        public virtual void UpdateFormulaParameter(FormulaParameter formulaParameter)
        {
            if (formulaParameter == null)
                throw new ArgumentNullException("formulaParameter");

            //update
            formulaParameter.UpdatedOn = DateTime.Now;
            _formulaParameterRepository.Update(formulaParameter);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PARAMETER_PATTERN_KEY);
        }

        /// <summary>
        /// Without isHardDelete the row is only flagged IsDeleted and saved through
        /// UpdateFormulaParameter, which also stamps UpdatedOn and clears the cache.
        /// </summary>
        public virtual void DeleteFormulaParameter(FormulaParameter formulaParameter, bool isHardDelete = false)
        {
            if (formulaParameter == null)
            {
                throw new ArgumentNullException("formulaParameter");
            }

            if (!isHardDelete)
            {
                formulaParameter.IsDeleted = true;
                UpdateFormulaParameter(formulaParameter);

                return;
            }

            _formulaParameterRepository.Delete(formulaParameter);

            //cache
            _cacheManager.RemoveByPattern(FORMULA_PARAMETER_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a formulaParameter
        /// </summary>
        /// <param name="formulaParameterId">FormulaParameter identifier</param>
        /// <returns>FormulaParameter</returns>
        public virtual FormulaParameter GetFormulaParameterById(int formulaParameterId)
        {
            // Non-positive ids return null without touching the cache or the repository.
            if (formulaParameterId <= 0)
                return null;

            // For id 12 the key is "TMS.FormulaParameter.id-12", which begins with the pattern key
            // cleared on every write.
            string key = string.Format(FORMULA_PARAMETER_BY_ID_KEY, formulaParameterId);
            return _cacheManager.Get(key, () => _formulaParameterRepository.GetById(formulaParameterId));
        }

        /// <summary>
        /// Gets all formulaParameters
        /// </summary>
        /// <param name="showDeleted">A value indicating whether to get deleted entities</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>PagedList of formulaParameters</returns>
        public virtual IPagedList<FormulaParameter> GetFormulaParameters(bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _formulaParameterRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // Sorted by name only, and with the default paging every matching row comes back in
            // one page.
            query = query.OrderBy(x => x.FormulaParameterName);

            var values = new PagedList<FormulaParameter>(query, pageIndex, pageSize);

            return values;
        }

		public virtual decimal CalculateWageDeduction(string query, params object[] parameters)
		{
			// A null date entry becomes DateTime.MinValue through Convert.ToDateTime, and a string
			// entry is parsed with the current culture.
			return this._dbContext
				.SqlQuery<decimal>(query, new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[0])), new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])))
				.FirstOrDefault();
		}

		/// <summary>
		/// Same array layout and parameter names as CalculateWageDeduction: [vehicle id, date from,
		/// date to], with 0 returned when the query yields no row.
		/// </summary>
		public virtual decimal CalculateFuelDifference(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[0])), new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])))
				.FirstOrDefault();
		}

		/// <summary>
		/// Also [vehicle id, date from, date to]; a vehicle id of 0 is sent to the query as NULL.
		/// </summary>
		public virtual decimal CalculateTollFee(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[0])), new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])))
				.FirstOrDefault();
		}

		public virtual decimal CalculateServiceBonus(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, 
					new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[0])), 
					new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), 
					new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])),
					new SqlParameter("@transportDestinationId", GetDefaultParameter(parameters[3])))
				.FirstOrDefault();
		}

		/// <summary>
		/// The order differs from the methods above because the dates come first: [date from, date
		/// to, vehicle id, vehicle type id, region id, vehicle category id]. Six entries are
		/// required.
		/// </summary>
		public virtual decimal CalculateWage(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, 
					new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[0])), 
					new SqlParameter("@dateTo", Convert.ToDateTime(parameters[1])),
					new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[2])),
					new SqlParameter("@transportVehicleTypeId", GetDefaultParameter(parameters[3])),
					new SqlParameter("@regionId", GetDefaultParameter(parameters[4])),
					new SqlParameter("@transportVehicleCategoryId", GetDefaultParameter(parameters[5])))
				.FirstOrDefault();
		}

		/// <summary>
		/// Expects five entries: [vehicle id, date from, date to, material product group id, city
		/// id]. Each id of 0 or less is sent as NULL.
		/// </summary>
		public virtual decimal CalculateKilometerBonus(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, 
					new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[0])), 
					new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), 
					new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])),
					new SqlParameter("@materialProductGroupId", GetDefaultParameter(parameters[3])),
					new SqlParameter("@cityId", GetDefaultParameter(parameters[4])))
				.FirstOrDefault();
		}

		/// <summary>
		/// Starts with the promotion type id, then the two dates, for eight entries: [promotion
		/// type, date from, date to, vehicle, vehicle type, region, destination, material product
		/// group].
		/// </summary>
		public virtual decimal CalculatePromotionBonus(string query, params object[] parameters)
		{
			return this._dbContext
				.SqlQuery<decimal>(query, 
					new SqlParameter("@promotionTypeId", GetDefaultParameter(parameters[0])),
					new SqlParameter("@dateFrom", Convert.ToDateTime(parameters[1])), 
					new SqlParameter("@dateTo", Convert.ToDateTime(parameters[2])),
					new SqlParameter("@transportVehicleId", GetDefaultParameter(parameters[3])),
					new SqlParameter("@transportVehicleTypeId", GetDefaultParameter(parameters[4])),
					new SqlParameter("@regionId", GetDefaultParameter(parameters[5])),
					new SqlParameter("@transportDestinationId", GetDefaultParameter(parameters[6])),
					new SqlParameter("@materialProductGroupId", GetDefaultParameter(parameters[7])))
				.FirstOrDefault();
		}

		/// <summary>
		/// Converts an id-like value to int: 5 or "5" yields 5, while 0, -3 or null (which
		/// Convert.ToInt32 maps to 0) yield DBNull.Value. A non-numeric string throws
		/// FormatException.
		/// </summary>
		private object GetDefaultParameter(object parameter)
		{
			var id = Convert.ToInt32(parameter);
			if (id > 0)
			{
				return id;
			}

			// DBNull.Value rather than null is returned so the SqlParameter carries SQL NULL
			// instead of being left without a value.
			return DBNull.Value;
		}

		#endregion Methods
	}
}
