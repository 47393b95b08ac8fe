namespace CaldeTec.Services.TransportOrders.Concrete
{
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Services.TransportOrders.Abstract;
    using System;
    using System.Linq;

    /// <summary>
    /// The transport order standart expense service
    /// </summary>
    /// <seealso cref="CaldeTec.Services.TransportOrders.Abstract.ITransportOrderStandartExpenseService" />
    public class TransportOrderStandartExpenseService : ITransportOrderStandartExpenseService
    {
        /// <summary>
        /// No cache or event publisher is used, so writes here notify nothing and invalidate
        /// nothing.
        /// </summary>
        private readonly IRepository<TransportOrderStandartExpense> _transportOrderStandartExpenseRepository;

        public TransportOrderStandartExpenseService(
            IRepository<TransportOrderStandartExpense> transportOrderStandartExpenseRepository)
        {
            _transportOrderStandartExpenseRepository = transportOrderStandartExpenseRepository;
        }

        /// <summary>
        /// Inserts the transport order standart expense.
        /// </summary>
        /// <param name="transportOrderStandartExpense">The transport order standart expense.</param>
        /// <exception cref="ArgumentNullException">transportOrderStandartExpense</exception>
        public void InsertTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense)
        {
            if (transportOrderStandartExpense == null)
            {
                throw new ArgumentNullException("transportOrderStandartExpense");
            }

            _transportOrderStandartExpenseRepository.Insert(transportOrderStandartExpense);
        }

        /// <summary>
        /// Updates the transport order standart expense.
        /// </summary>
        /// <param name="transportOrderStandartExpense">The transport order standart expense.</param>
        /// <exception cref="ArgumentNullException">transportOrderStandartExpense</exception>
        public void UpdateTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense)
        {
            if (transportOrderStandartExpense == null)
            {
                throw new ArgumentNullException(nameof(transportOrderStandartExpense));
            }

            _transportOrderStandartExpenseRepository.Update(transportOrderStandartExpense);
        }

        /// <summary>
        /// Deletes the transport order standart expense.
        /// </summary>
        /// <param name="transportOrderStandartExpense">The transport order standart expense.</param>
        /// <param name="isHardDelete">if set to <c>true</c> [is hard delete].</param>
        /// <exception cref="ArgumentNullException">transportOrderStandartExpense</exception>
        public void DeleteTransportOrderStandartExpense(TransportOrderStandartExpense transportOrderStandartExpense, bool isHardDelete = false)
        {
            if (transportOrderStandartExpense == null)
            {
                throw new ArgumentNullException("transportOrderStandartExpense");
            }

            // A soft delete records the time in UpdatedOn, as there is no separate deleted date,
            // and sets IsDeleted; a hard delete removes the row.
            if (!isHardDelete)
            {
                transportOrderStandartExpense.UpdatedOn = DateTime.Now;
                transportOrderStandartExpense.IsDeleted = true;

                _transportOrderStandartExpenseRepository.Update(transportOrderStandartExpense);
            }
            else
            {
                _transportOrderStandartExpenseRepository.Delete(transportOrderStandartExpense);
            }
        }

        /// <summary>
        /// Gets the transport order standart expense by identifier.
        /// </summary>
        /// <param name="Id">The identifier.</param>
        /// <returns>TransportOrderStandartExpense.</returns>
        public TransportOrderStandartExpense GetTransportOrderStandartExpenseById(int Id)
        {
            // Ids of zero or less return null without a query.
            if (Id <= 0)
            {
                return null;
            }

            return _transportOrderStandartExpenseRepository.GetById(Id);
        }

        /// <summary>
        /// Gets all transport order standart expenses.
        /// </summary>
        /// <param name="parentTransportDestinationId">The parent transport destination identifier.</param>
        /// <param name="transportDestinationId">The transport destination identifier.</param>
        /// <param name="transportVehicleTypeId">The transport vehicle type identifier.</param>
        /// <param name="validityDate">The validity date.</param>
        /// <param name="expenseType">Type of the expense.</param>
        /// <param name="showDeleted">if set to <c>true</c> [show deleted].</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>IPagedList&lt;TransportOrderStandartExpense&gt;.</returns>
        public IPagedList<TransportOrderStandartExpense> GetAllTransportOrderStandartExpenses(
            int? parentTransportDestinationId = null,
            int? transportDestinationId = null,
            int? transportVehicleTypeId = null,
            DateTime? validityDate = null,
            int? expenseType = null,
            bool showDeleted = false,
            int? transportVehicleCategoryId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _transportOrderStandartExpenseRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            // Each id filter is skipped when null or zero or less, so zero cannot select rows with
            // that id.
            if (parentTransportDestinationId != null && parentTransportDestinationId > 0)
            {
                query = query.Where(x => x.ParentTransportDestinationId == parentTransportDestinationId);
            }

            if (transportDestinationId != null && transportDestinationId > 0)
            {
                query = query.Where(x => x.TransportDestinationId == transportDestinationId);
            }

            if (transportVehicleTypeId != null && transportVehicleTypeId > 0)
            {
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId);
            }

            if (transportVehicleCategoryId != null && transportVehicleCategoryId > 0)
            {
                query = query.Where(x => x.TransportVehicleCategoryId == transportVehicleCategoryId);
            }

            // Both validity bounds are inclusive, so a rate whose ValidityEnd equals validityDate
            // still matches; rows with a null bound never match.
            if (validityDate != null)
            {
                query = query.Where(x => x.ValidityStart <= validityDate && x.ValidityEnd >= validityDate);
            }

            // Unlike the id filters, expenseType is applied whenever it is not null, so zero or a
            // negative value does filter.
            if (expenseType != null)
            {
                query = query.Where(x => x.ExpenseTypeId == expenseType);
            }

            // Newest rows first by Id, giving a stable order for paging.
            return new PagedList<TransportOrderStandartExpense>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);
        }
    }
}
