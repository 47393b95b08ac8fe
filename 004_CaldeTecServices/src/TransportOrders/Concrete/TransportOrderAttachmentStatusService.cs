namespace CaldeTec.Services.TransportOrders.Concrete
{
    using CaldeTec.Core;
    using CaldeTec.Core.Caching;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Services.TransportOrders.Abstract;
    using System;
    using System.Linq;

    /// <summary>
    /// The transport order attachment status service
    /// </summary>
    /// <seealso cref="CaldeTec.Services.TransportOrders.Abstract.ITransportOrderAttachmentStatusService" />
    public class TransportOrderAttachmentStatusService : ITransportOrderAttachmentStatusService
    {
        /// <summary>
        /// {0} is the status id, e.g. id 7 gives "TMS.TransportOrderAttachmentStatus.id-7", which
        /// starts with the pattern key below so pattern removal also drops it.
        /// </summary>
        private const string TOAS_BY_ID_KEY = "TMS.TransportOrderAttachmentStatus.id-{0}"; //0:id
        private const string TOAS_PATTERN_KEY = "TMS.TransportOrderAttachmentStatus.";

        private readonly IRepository<TransportOrderAttachmentStatus> _transportOrderAttachmentStatusRepository;
        private readonly ICacheManager _cacheManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransportOrderAttachmentStatusService" /> class.
        /// </summary>
        /// <param name="transportOrderAttachmentStatusRepository">The transport order attachment status repository.</param>
        /// <param name="cacheManager">The cache manager.</param>
        public TransportOrderAttachmentStatusService(
            IRepository<TransportOrderAttachmentStatus> transportOrderAttachmentStatusRepository,
            ICacheManager cacheManager)
        {
            _transportOrderAttachmentStatusRepository = transportOrderAttachmentStatusRepository;
            _cacheManager = cacheManager;
        }

        /// <summary>
        /// Inserts the transport order attachment status.
        /// </summary>
        /// <param name="transportOrderAttachmentStatus">The transport order attachment status.</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachmentStatus</exception>
        public void InsertTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus)
        {
            if (transportOrderAttachmentStatus == null)
            {
                throw new ArgumentNullException("transportOrderAttachmentStatus");
            }

            // CreatedOn is always set here to local server time, overwriting any value on the
            // passed entity.
            transportOrderAttachmentStatus.CreatedOn = DateTime.Now;

            _transportOrderAttachmentStatusRepository.Insert(transportOrderAttachmentStatus);

            // Clearing by pattern drops every cached status by id, not just this one, since an
            // insert cannot tell which entries are stale.
            _cacheManager.RemoveByPattern(TOAS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the transport order attachment status.
        /// </summary>
        /// <param name="transportOrderAttachmentStatus">The transport order attachment status.</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachmentStatus</exception>
        public void UpdateTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus)
        {
            if (transportOrderAttachmentStatus == null)
            {
                throw new ArgumentNullException("transportOrderAttachmentStatus");
            }

            transportOrderAttachmentStatus.UpdatedOn = DateTime.Now;

            _transportOrderAttachmentStatusRepository.Update(transportOrderAttachmentStatus);

            _cacheManager.RemoveByPattern(TOAS_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes the transport order attachment status.
        /// </summary>
        /// <param name="transportOrderAttachmentStatus">The transport order attachment status.</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachmentStatus</exception>
        public void DeleteTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus)
        {
            if (transportOrderAttachmentStatus == null)
            {
                throw new ArgumentNullException("transportOrderAttachmentStatus");
            }

            // Statuses are only ever hard deleted; there is no soft delete path for this type.
            _transportOrderAttachmentStatusRepository.Delete(transportOrderAttachmentStatus);

            _cacheManager.RemoveByPattern(TOAS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets the transport order attachment status by identifier.
        /// </summary>
        /// <param name="transportOrderAttachmentStatusId">The transport order attachment status identifier.</param>
        /// <returns>TransportOrderAttachmentStatus.</returns>
        public TransportOrderAttachmentStatus GetTransportOrderAttachmentStatusById(int transportOrderAttachmentStatusId)
        {
            // Ids of zero or less return null before any cache lookup, so no key like "id-0" is
            // ever created.
            if (transportOrderAttachmentStatusId <= 0)
            {
                return null;
            }

            var key = string.Format(TOAS_BY_ID_KEY, transportOrderAttachmentStatusId);
            // On a miss the repository result is cached under the id key, and it stays there until
            // an insert, update or delete in this service clears the pattern.
            return _cacheManager.Get(key, () =>
            {
                return _transportOrderAttachmentStatusRepository.GetById(transportOrderAttachmentStatusId);
            });
        }

        /// <summary>
        /// Gets all transport order attachment status.
        /// </summary>
        /// <param name="isDefaultStatus">The is default status.</param>
        /// <param name="isApprovedStatus">The is approved status.</param>
        /// <param name="isRejectedStatus">The is rejected status.</param>
        /// <param name="showActive">if set to <c>true</c> [show active].</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>IPagedList&lt;TransportOrderAttachmentStatus&gt;.</returns>
        public IPagedList<TransportOrderAttachmentStatus> GetAllTransportOrderAttachmentStatus(
            bool? isDefaultStatus = null,
            bool? isApprovedStatus = null,
            bool? isRejectedStatus = null,
            bool showActive = true,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _transportOrderAttachmentStatusRepository.Table;
            // showActive defaults to true, so callers must pass false to include inactive
            // statuses.
            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            // A null flag means "don't filter"; true or false each match rows with exactly that
            // value.
            if (isDefaultStatus != null)
            {
                query = query.Where(o => o.IsDefaultStatus == isDefaultStatus);
            }

            if (isApprovedStatus != null)
            {
                query = query.Where(o => o.IsApprovedStatus == isApprovedStatus);
            }

            if (isRejectedStatus != null)
            {
                query = query.Where(o => o.IsRejectedStatus == isRejectedStatus);
            }

            // Sorted by DisplayOrder only; statuses with equal DisplayOrder have no fixed order
            // between them.
            query = query.OrderBy(o => o.DisplayOrder);

            return new PagedList<TransportOrderAttachmentStatus>(query, pageIndex, pageSize);
        }
    }
}
