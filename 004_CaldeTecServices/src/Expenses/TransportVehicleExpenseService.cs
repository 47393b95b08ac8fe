/*
 * Maintains TransportVehicleExpense records. Inserts stamp CreatedOn and updates stamp UpdatedOn
 * with local time; the write is then persisted, every cache entry under the expense prefix is
 * cleared, and an entity event is published. Delete is soft by default: it marks IsDeleted and
 * reuses UpdateTransportVehicleExpense, so subscribers see EntityUpdated rather than
 * EntityDeleted. Only a hard delete removes the row and raises EntityDeleted.
 * GetTransportVehicleExpenseById reads through the cache, and GetTransportVehicleExpenses combines
 * optional filters into a paged query ordered by expense date.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Services.Events;


namespace CaldeTec.Services.Expenses
{
    /// <summary>
    /// Transport Vehicle Expense service
    /// </summary>
    public class TransportVehicleExpenseService : ITransportVehicleExpenseService
    {
        #region Constants

        /// <summary>
        /// Cache key for one expense; for example, id 40 gives "TMS.TransportVehicleExpense.id-40".
        /// It begins with the pattern key below.
        /// </summary>
        private const string TRANSPORT_VEHICLE_EXPENSE_BY_ID_KEY = "TMS.TransportVehicleExpense.id-{0}";
        /// <summary>
        /// Prefix passed to RemoveByPattern after each write, so cached single-expense entries are
        /// dropped.
        /// </summary>
        private const string TRANSPORT_VEHICLE_EXPENSE_PATTERN_KEY = "TMS.TransportVehicleExpense.";

        #endregion



        #region Fields

        private readonly IRepository<TransportVehicleExpense> _transportVehicleExpenseRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        public TransportVehicleExpenseService(IRepository<TransportVehicleExpense> transportVehicleExpenseRepository,
         ICacheManager cacheManager, IEventPublisher eventPublisher)
        {
            this._transportVehicleExpenseRepository = transportVehicleExpenseRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Insert a Transport Vehicle Expense
        /// </summary>
        /// <param name="transportVehicleExpense">TransportVehicleExpense</param>
        public void InsertTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense)
        {
            if (transportVehicleExpense == null)
                throw new ArgumentNullException("transportVehicleExpense");

            // Stamped before Insert so the stored row carries it; any CreatedOn the caller set is
            // replaced.
            transportVehicleExpense.CreatedOn = DateTime.Now;
            // The cache clear and EntityInserted follow only after the repository call returns, so
            // a failed insert raises no event.
            _transportVehicleExpenseRepository.Insert(transportVehicleExpense);

            //cache
            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_EXPENSE_PATTERN_KEY);


            //event notification
            _eventPublisher.EntityInserted(transportVehicleExpense);

        }

        /// <summary>
        /// Update a Transport Vehicle Expense
        /// </summary>
        /// <param name="transportVehicleExpense">Transport Vehicle Expense</param>
        public void UpdateTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense)
        {
            if (transportVehicleExpense == null)
                throw new ArgumentNullException("transportVehicleExpense");

            transportVehicleExpense.UpdatedOn = DateTime.Now;
            _transportVehicleExpenseRepository.Update(transportVehicleExpense);

            //cache
            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_EXPENSE_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportVehicleExpense);

        }

        /// <summary>
        /// Deleted a transportVehicleExpense
        /// </summary>
        /// <param name="transportVehicleExpense">transportVehicleExpense</param>
        /// <param name="isHardDelete">True to hard delete, otherwise soft delete.</param>
        public void DeleteTransportVehicleExpense(TransportVehicleExpense transportVehicleExpense, bool isHardDelete = false)
        {
            if (transportVehicleExpense == null)
                throw new ArgumentNullException("transportVehicleExpense");

            // A soft delete sets IsDeleted and goes through the update method, which restamps
            // UpdatedOn, clears the cache and raises EntityUpdated. The row stays, and the list
            // query hides it unless showDeleted is true.
            if (isHardDelete == false)
            {
                transportVehicleExpense.IsDeleted = true;
                UpdateTransportVehicleExpense(transportVehicleExpense);
            }
            else
            {
                // A hard delete removes the row, then clears the cache and raises EntityDeleted
                // itself, because it does not go through the update method.
                _transportVehicleExpenseRepository.Delete(transportVehicleExpense);
                //cache
                _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_EXPENSE_PATTERN_KEY);

                //event notification
                _eventPublisher.EntityDeleted(transportVehicleExpense);
            }
        }

        /// <summary>
        /// Gets a transportVehicleExpense by Id
        /// </summary>
        /// <param name="transportVehicleExpenseId">Transport Vehicle Expense identifier</param>
        /// <returns>TransportVehicleExpense</returns>
        public TransportVehicleExpense GetTransportVehicleExpenseById(int transportVehicleExpenseId)
        {
            // Ids of zero or less return null before any cache or repository access.
            if (transportVehicleExpenseId <= 0)
                return null;

            string key = string.Format(TRANSPORT_VEHICLE_EXPENSE_BY_ID_KEY, transportVehicleExpenseId);
            return _cacheManager.Get(key, () => _transportVehicleExpenseRepository.GetById(transportVehicleExpenseId));
        }

        /// <summary>
        /// Gets all Transport Vehicle Expenses
        /// </summary>
        public IPagedList<TransportVehicleExpense> GetTransportVehicleExpenses(int? expenseTypeId = null,
            int? transportOrderId = null, int? transportVehicleId = null, int? trailerId = null, DateTime? expenseDateFrom = null,
            DateTime? expenseDateTo = null, bool? isAnnualFee = null, bool showDeleted = false, DateTime? renewalDateFrom = null, DateTime? renewalDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleExpenseRepository.Table;

            // Filters are added only for the arguments supplied; with every default the query
            // returns all non-deleted expenses.
            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (expenseTypeId != null)
            {
                query = query.Where(x => x.ExpenseTypeId == expenseTypeId);
            }

            if (transportOrderId != null)
            {
                query = query.Where(x => x.TransportOrderId == transportOrderId);
            }


            if (transportVehicleId != null)
            {
                query = query.Where(x => x.TransportVehicleId == transportVehicleId);
            }

            if (trailerId != null)
            {
                query = query.Where(x => x.TrailerId == trailerId);
            }

            // Both date bounds are inclusive and are compared as full DateTime values. For
            // example, from 1 March to 31 March keeps an expense dated 31 March 00:00 but not one
            // later that day.
            if (expenseDateFrom != null)
            {

                query = query.Where(x => x.ExpenseDate >= expenseDateFrom);
            }

            if (expenseDateTo != null)
            {
                query = query.Where(x => x.ExpenseDate <= expenseDateTo);
            }

            // A null isAnnualFee means no filter; true or false keeps only expenses with that
            // value.
            if (isAnnualFee != null)
            {
                query = query.Where(x => x.IsAnnualFee == isAnnualFee);
            }

            // The renewal bounds work like the expense-date bounds, inclusive at both ends and
            // compared as full DateTime values.
            if (renewalDateFrom != null)
            {

                query = query.Where(x => x.RenewalDate >= renewalDateFrom);
            }

            if (renewalDateTo != null)
            {
                query = query.Where(x => x.RenewalDate <= renewalDateTo);
            }

            // Results are ordered by ExpenseDate, oldest first, before paging. With the default
            // page size, all matches come back on one page.
            query = query.OrderBy(x => x.ExpenseDate);
            var transportVehicleExpenses = new PagedList<TransportVehicleExpense>(query, pageIndex, pageSize);
            return transportVehicleExpenses;
        }

        #endregion
    }
}
