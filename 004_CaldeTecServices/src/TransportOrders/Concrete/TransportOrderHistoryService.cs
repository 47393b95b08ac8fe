namespace CaldeTec.Services.TransportOrders.Concrete
{
    using CaldeTec.Core;
    using CaldeTec.Core.Caching;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Services.Events;
    using CaldeTec.Services.TransportOrders.Abstract;
    using System;
    using System.Linq;

    /// <summary>
    /// The transport order history service
    /// </summary>
    /// <seealso cref="CaldeTec.Services.TransportOrders.Abstract.ITransportOrderHistoryService" />
    public class TransportOrderHistoryService : ITransportOrderHistoryService
    {
        /// <summary>
        /// {0} is the history id, e.g. id 12 gives "TMS.TransportOrderHistory.id-12", covered by
        /// the pattern key below.
        /// </summary>
        private const string TOH_BY_ID_KEY = "TMS.TransportOrderHistory.id-{0}"; //0:id
        private const string TOH_PATTERN_KEY = "TMS.TransportOrderHistory.";

        private readonly IRepository<TransportOrderHistory> _transportOrderHistoryRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransportOrderHistoryService" /> class.
        /// </summary>
        /// <param name="transportOrderHistoryRepository">The transport order history repository.</param>
        /// <param name="cacheManager">The cache manager.</param>
        /// <param name="eventPublisher">The event publisher.</param>
        public TransportOrderHistoryService(
            IRepository<TransportOrderHistory> transportOrderHistoryRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            _transportOrderHistoryRepository = transportOrderHistoryRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        /// <summary>
        /// Inserts the transport order history.
        /// </summary>
        /// <param name="transportOrderHistory">The transport order history.</param>
        /// <exception cref="ArgumentNullException">transportOrderHistory</exception>
        public void InsertTransportOrderHistory(TransportOrderHistory transportOrderHistory)
        {
            if (transportOrderHistory == null)
            {
                throw new ArgumentNullException("transportOrderHistory");
            }

            // History rows have no timestamp set here; TransportOrderStatusChangeDate must be
            // filled by the caller or the newest-first ordering is meaningless.
            _transportOrderHistoryRepository.Insert(transportOrderHistory);

            // The cache is cleared before the event is raised so handlers reading by id see the
            // stored row.
            _cacheManager.RemoveByPattern(TOH_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportOrderHistory);
        }

        /// <summary>
        /// Updates the transport order history.
        /// </summary>
        /// <param name="transportOrderHistory">The transport order history.</param>
        /// <exception cref="ArgumentNullException">transportOrderHistory</exception>
        public void UpdateTransportOrderHistory(TransportOrderHistory transportOrderHistory)
        {
            if (transportOrderHistory == null)
            {
                throw new ArgumentNullException("transportOrderHistory");
            }

            _transportOrderHistoryRepository.Update(transportOrderHistory);

            _cacheManager.RemoveByPattern(TOH_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportOrderHistory);
        }

        /// <summary>
        /// Deletes the transport order history.
        /// </summary>
        /// <param name="transportOrderHistory">The transport order history.</param>
        /// <exception cref="ArgumentNullException">transportOrderHistory</exception>
        public void DeleteTransportOrderHistory(TransportOrderHistory transportOrderHistory)
        {
            if (transportOrderHistory == null)
            {
                throw new ArgumentNullException("transportOrderHistory");
            }

            // History is only ever hard deleted, and a deleted event is raised for it.
            _transportOrderHistoryRepository.Delete(transportOrderHistory);

            _cacheManager.RemoveByPattern(TOH_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityDeleted(transportOrderHistory);
        }

        /// <summary>
        /// Gets the transport order history by identifier.
        /// </summary>
        /// <param name="transportOrderHistoryId">The transport order history identifier.</param>
        /// <returns>TransportOrderHistory.</returns>
        public TransportOrderHistory GetTransportOrderHistoryById(int transportOrderHistoryId)
        {
            // Ids of zero or less return null without a cache lookup or a query.
            if (transportOrderHistoryId <= 0)
            {
                return null;
            }

            var key = string.Format(TOH_BY_ID_KEY, transportOrderHistoryId);
            // A null result from the repository is passed to the cache manager as the value for
            // this key.
            return _cacheManager.Get(key, () =>
            {
                return _transportOrderHistoryRepository.GetById(transportOrderHistoryId);
            });
        }

        /// <summary>
        /// Gets all transport order history.
        /// </summary>
        /// <param name="transportOrderId">The transport order identifier.</param>
        /// <param name="transportOrderStatusId">The transport order status identifier.</param>
        /// <param name="transportOrderStatusChangeDateFrom">The transport order status change date from.</param>
        /// <param name="transportOrderStatusChangeDateTo">The transport order status change date to.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>IPagedList&lt;TransportOrderHistory&gt;.</returns>
        public IPagedList<TransportOrderHistory> GetAllTransportOrderHistory(
            int? transportOrderId = null,
            int? transportOrderStatusId = null,
            DateTime? transportOrderStatusChangeDateFrom = null,
            DateTime? transportOrderStatusChangeDateTo = null,
            int? userId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)

        {
            // Every filter is optional; with no arguments the whole history table is returned in
            // one page.
            var query = _transportOrderHistoryRepository.Table;

            // Apply filters based on parameters
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);

            // Id filters treat null and values of zero or less alike as "no filter".
            if (transportOrderStatusId.HasValue && transportOrderStatusId.Value > 0)
                query = query.Where(x => x.TransportOrderStatusId == transportOrderStatusId.Value);

            // Both date bounds are inclusive, e.g. From 1 Mar 00:00 and To 31 Mar 00:00 include
            // changes stamped exactly at either time but exclude anything later on 31 Mar.
            if (transportOrderStatusChangeDateFrom.HasValue)
                query = query.Where(x => x.TransportOrderStatusChangeDate >= transportOrderStatusChangeDateFrom.Value);

            if (transportOrderStatusChangeDateTo.HasValue)
                query = query.Where(x => x.TransportOrderStatusChangeDate <= transportOrderStatusChangeDateTo.Value);

            if (userId.HasValue && userId.Value > 0)
                query = query.Where(x => x.UserId == userId.Value);

            // Create and return a paged list
            return new PagedList<TransportOrderHistory>(
                query.OrderByDescending(x => x.TransportOrderStatusChangeDate), // Changes ordered by newest first
                pageIndex,
                pageSize);
        }

    }
}
