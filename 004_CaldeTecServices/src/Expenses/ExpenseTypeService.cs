/*
 * Maintains ExpenseType records. Inserts stamp CreatedOn and updates stamp UpdatedOn with local
 * time, and every write clears all cache entries under the expense-type prefix. Deletion is soft
 * by default: it sets IsDeleted and goes through UpdateExpenseType, so the soft path also gets an
 * UpdatedOn stamp and a cache clear. Only the hard path removes the row. GetExpenseTypeById reads
 * through the cache, while GetExpenseTypes builds a filtered, name-ordered paged query against the
 * repository. No entity events are published here.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Expenses;

namespace CaldeTec.Services.Expenses
{
    /// <summary>
    /// Expense Type service
    /// </summary>
    public class ExpenseTypeService : IExpenseTypeService
    {
        #region Constants

        /// <summary>
        /// Cache key for one type; for example, id 12 gives "TMS.ExpenseTypes.id-12". It starts
        /// with ET_PATTERN_KEY, so removal by that pattern covers it.
        /// </summary>
        private const string ET_BY_ID_KEY = "TMS.ExpenseTypes.id-{0}";
        private const string ET_PATTERN_KEY = "TMS.ExpenseTypes.";

        #endregion



        #region Fields

        private readonly IRepository<ExpenseType> _expenseTypeRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        public ExpenseTypeService(IRepository<ExpenseType> expenseTypeRepository, ICacheManager cacheManager)
        {
            this._expenseTypeRepository = expenseTypeRepository;
            this._cacheManager = cacheManager;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Insert a Expense Type
        /// </summary>
        /// <param name="expenseType">expenseType</param>
        public void InsertExpenseType(ExpenseType expenseType)
        {
            if (expenseType == null)
                throw new ArgumentNullException("expenseType");

            // DateTime.Now is local server time and replaces any CreatedOn the caller set.
            expenseType.CreatedOn = DateTime.Now;
            _expenseTypeRepository.Insert(expenseType);

            //cache
            _cacheManager.RemoveByPattern(ET_PATTERN_KEY);
        }

        /// <summary>
        /// Update a ExpenseType
        /// </summary>
        /// <param name="expenseType">Expense Type</param>
        public void UpdateExpenseType(ExpenseType expenseType)
        {
            if (expenseType == null)
                throw new ArgumentNullException("expenseType");

            expenseType.UpdatedOn = DateTime.Now;
            _expenseTypeRepository.Update(expenseType);

            //cache
            _cacheManager.RemoveByPattern(ET_PATTERN_KEY);
        }

        /// <summary>
        /// Deleted a expenseType
        /// </summary>
        /// <param name="expenseType">expenseType</param>
        /// <param name="isHardDelete">True to hard delete, otherwise soft delete.</param>
        public void DeleteExpenseType(ExpenseType expenseType, bool isHardDelete = false)
        {
            if (expenseType == null)
                throw new ArgumentNullException("expenseType");

            // A soft delete keeps the row. The row then drops out of GetExpenseTypes unless
            // showDeleted is true, but GetExpenseTypeById has no IsDeleted check and still returns
            // it.
            if (isHardDelete == false)
            {
                expenseType.IsDeleted = true;
                UpdateExpenseType(expenseType);
            }
            else
            {
                // A hard delete does not pass through UpdateExpenseType, so it clears the cache
                // here directly.
                _expenseTypeRepository.Delete(expenseType);
                //cache
                _cacheManager.RemoveByPattern(ET_PATTERN_KEY);
            }

        }

        /// <summary>
        /// Gets a expenseType by Id
        /// </summary>
        /// <param name="expenseTypeId">Expense Type identifier</param>
        /// <returns>ExpenseType</returns>
        public ExpenseType GetExpenseTypeById(int expenseTypeId)
        {
            // Non-positive ids return null without touching the cache or the repository.
            if (expenseTypeId <= 0)
                return null;

            string key = string.Format(ET_BY_ID_KEY, expenseTypeId);
            return _cacheManager.Get(key, () => _expenseTypeRepository.GetById(expenseTypeId));
        }

        /// <summary>
        /// Gets a Expense Type
        /// </summary>
        /// <param name="expenseTypeName">Expense Type name</param>
        public IPagedList<ExpenseType> GetExpenseTypes(string expenseTypeName = null,
            bool showDeleted = false, bool? isAddedToMilestone = null, bool? isAddedToSettlement = null,
            bool? isAddedToOwnedCost = null, bool? isAccountTransaction = null, int[] userRoleIds = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _expenseTypeRepository.Table;

            // Each filter below is added only when its argument is set, so with all defaults the
            // query returns every non-deleted type.
            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (!string.IsNullOrWhiteSpace(expenseTypeName))
            {
                query = query.Where(x => x.ExpenseTypeName.Contains(expenseTypeName));
            }

            // For these nullable flags, null means no filter, while true or false keeps only types
            // whose flag has that value.
            if (isAddedToMilestone != null)
            {
                query = query.Where(x => x.IsAddedToMilestone == isAddedToMilestone);
            }

            if (isAddedToSettlement != null)
            {
                query = query.Where(x => x.IsAddedToSettlement == isAddedToSettlement);
            }


            if (isAddedToOwnedCost != null)
            {
                query = query.Where(x => x.IsAddedToOwnedCost == isAddedToOwnedCost);
            }

            if (isAccountTransaction != null)
            {
                query = query.Where(x => x.IsAccountTransaction == isAccountTransaction);
            }

            // A type matches when at least one entry of ExpenseTypeUserRoles has an Id contained
            // in userRoleIds. A null or empty array skips this filter.
            if (userRoleIds != null && userRoleIds.Length > 0)
            {
                query = query.Where(x => x.ExpenseTypeUserRoles.Any(y => userRoleIds.Contains(y.Id)));
            }

            // Ordering by name comes before paging. The defaults, pageIndex 0 and pageSize
            // int.MaxValue, return all matches on one page.
            query = query.OrderBy(x => x.ExpenseTypeName);
            var expenseTypes = new PagedList<ExpenseType>(query, pageIndex, pageSize);
            return expenseTypes;
        }
        #endregion
    }
}
