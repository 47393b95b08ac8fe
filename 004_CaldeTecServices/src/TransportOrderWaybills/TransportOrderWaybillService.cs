namespace CaldeTec.Services.TransportOrderWaybills
{
    using CaldeTec.Core;
    using CaldeTec.Core.Caching;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Services.Events;
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// The transport order waybill service
    /// </summary>
    /// <seealso cref="CaldeTec.Services.TransportOrderWaybills.ITransportOrderWaybillService" />
    public class TransportOrderWaybillService : ITransportOrderWaybillService
    {
        /// <summary>
        /// Prefix shared by every cache key this service owns; each write clears all keys starting
        /// with it so no cached waybill data outlives a change.
        /// </summary>
        private const string TO_PATTERN_KEY = "TMS.TransportOrderWaybill.";

        private readonly IRepository<TransportOrderWaybill> _transportOrderWaybillRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        public TransportOrderWaybillService(IRepository<TransportOrderWaybill> transportOrderWaybillRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            _transportOrderWaybillRepository = transportOrderWaybillRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        /// <summary>
        /// Deletes the transport order waybill.
        /// </summary>
        /// <param name="transportOrderWaybill">The transport order waybill.</param>
        /// <param name="isHardDelete">if set to <c>true</c> [is hard delete].</param>
        /// <exception cref="ArgumentNullException">transportOrderWaybill</exception>
        public void DeleteTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill, bool isHardDelete = false)
        {
            if (transportOrderWaybill == null)
            {
                throw new ArgumentNullException("transportOrderWaybill");
            }

            // A hard delete removes the row and raises a deleted event; a soft delete only sets
            // IsDeleted, raises no event, and leaves the row visible to callers of Get that do not
            // filter on IsDeleted.
            if (isHardDelete)
            {
                _transportOrderWaybillRepository.Delete(transportOrderWaybill);
                _eventPublisher.EntityDeleted(transportOrderWaybill);
            }
            else
            {
                transportOrderWaybill.IsDeleted = true;
                _transportOrderWaybillRepository.Update(transportOrderWaybill);
            }

            // Runs after either branch, so cached entries are cleared whichever kind of delete was
            // asked for.
            _cacheManager.RemoveByPattern(TO_PATTERN_KEY);
        }

        /// <summary>
        /// Gets the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>IQueryable&lt;TransportOrderWaybill&gt;.</returns>
        public IQueryable<TransportOrderWaybill> Get(Expression<Func<TransportOrderWaybill, bool>> filter = null)
        {
            // A null filter returns the whole table, including soft-deleted rows, as an unexecuted
            // query the caller can still compose.
            if (filter == null)
            {
                return _transportOrderWaybillRepository.Table;
            }

            return _transportOrderWaybillRepository.Table.Where(filter);
        }

        /// <summary>
        /// Gets the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>IPagedList&lt;TransportOrderWaybill&gt;.</returns>
        public IPagedList<TransportOrderWaybill> Get(
            IQueryable<TransportOrderWaybill> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Paging needs a stable order, so the query is always sorted by Id ascending,
            // overriding any order the caller applied. The default pageSize of int.MaxValue
            // returns everything as one page.
            return new PagedList<TransportOrderWaybill>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Inserts the transport order waybill.
        /// </summary>
        /// <param name="transportOrderWaybill">The transport order waybill.</param>
        /// <exception cref="ArgumentNullException">transportOrderWaybill</exception>
        public void InsertTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill)
        {
            if (transportOrderWaybill == null)
            {
                throw new ArgumentNullException("transportOrderWaybill");
            }

            _transportOrderWaybillRepository.Insert(transportOrderWaybill);

            // The cache is cleared before the event is raised, so handlers that read through the
            // cache see fresh data.
            _cacheManager.RemoveByPattern(TO_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportOrderWaybill);
        }

        /// <summary>
        /// Updates the transport order waybill.
        /// </summary>
        /// <param name="transportOrderWaybill">The transport order waybill.</param>
        /// <exception cref="ArgumentNullException">transportOrderWaybill</exception>
        public void UpdateTransportOrderWaybill(TransportOrderWaybill transportOrderWaybill)
        {
            if (transportOrderWaybill == null)
            {
                throw new ArgumentNullException("transportOrderWaybill");
            }

            // UpdatedOn is stamped with local server time here, so any value set by the caller is
            // overwritten.
            transportOrderWaybill.UpdatedOn = DateTime.Now;

            _transportOrderWaybillRepository.Update(transportOrderWaybill);

            _cacheManager.RemoveByPattern(TO_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportOrderWaybill);
        }
    }
}
