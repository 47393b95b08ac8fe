namespace CaldeTec.Services.TransportOrders.Concrete
{
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Services.TransportOrders.Abstract;
    using System;
    using System.Linq;

    /// <summary>
    /// The transport order attachment service
    /// </summary>
    /// <seealso cref="CaldeTec.Services.TransportOrders.Abstract.ITransportOrderAttachmentService" />
    public class TransportOrderAttachmentService : ITransportOrderAttachmentService
    {
        /// <summary>
        /// This service uses no cache and raises no events, so writes never invalidate cached
        /// attachment data elsewhere.
        /// </summary>
        private readonly IRepository<TransportOrderAttachment> _transportOrderAttachmentRepository;

        public TransportOrderAttachmentService(
            IRepository<TransportOrderAttachment> transportOrderAttachmentRepository)
        {
            _transportOrderAttachmentRepository = transportOrderAttachmentRepository;
        }

        /// <summary>
        /// Inserts the transport order attachment.
        /// </summary>
        /// <param name="transportOrderAttachment">The transport order attachment.</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachment</exception>
        public void InsertTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment)
        {
            if (transportOrderAttachment == null)
            {
                throw new ArgumentNullException("transportOrderAttachment");
            }

            _transportOrderAttachmentRepository.Insert(transportOrderAttachment);
        }

        /// <summary>
        /// Updates the transport order attachment.
        /// </summary>
        /// <param name="transportOrderAttachment">The transport order attachment.</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachment</exception>
        public void UpdateTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment)
        {
            if (transportOrderAttachment == null)
            {
                throw new ArgumentNullException(nameof(transportOrderAttachment));
            }

            _transportOrderAttachmentRepository.Update(transportOrderAttachment);
        }

        /// <summary>
        /// Deletes the transport order attachment.
        /// </summary>
        /// <param name="transportOrderAttachment">The transport order attachment.</param>
        /// <param name="isHardDelete">if set to <c>true</c> [is hard delete].</param>
        /// <exception cref="ArgumentNullException">transportOrderAttachment</exception>
        public void DeleteTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment, bool isHardDelete = false)
        {
            if (transportOrderAttachment == null)
            {
                throw new ArgumentNullException("transportOrderAttachment");
            }

            // A soft delete records DeletedDate and IsDeleted and keeps the row; a hard delete
            // removes it with no timestamp. Neither branch raises an event.
            if (!isHardDelete)
            {
                transportOrderAttachment.DeletedDate = DateTime.Now;
                transportOrderAttachment.IsDeleted = true;

                _transportOrderAttachmentRepository.Update(transportOrderAttachment);
            }
            else
            {
                _transportOrderAttachmentRepository.Delete(transportOrderAttachment);
            }
        }

        /// <summary>
        /// Gets the transport order attachment by identifier.
        /// </summary>
        /// <param name="transportOrderAttachmentId">The transport order attachment identifier.</param>
        /// <returns>TransportOrderAttachment.</returns>
        public TransportOrderAttachment GetTransportOrderAttachmentById(int transportOrderAttachmentId)
        {
            // Ids of zero or less return null without touching the repository, so callers must
            // handle null for both invalid and missing ids.
            if (transportOrderAttachmentId <= 0)
            {
                return null;
            }

            return _transportOrderAttachmentRepository.GetById(transportOrderAttachmentId);
        }

        /// <summary>
        /// Gets all transport order attachments.
        /// </summary>
        /// <param name="transportOrderId">The transport order identifier.</param>
        /// <param name="transportOrderVehicleId">The transport order vehicle identifier.</param>
        /// <param name="transportOrderVehicleRouteId">The transport order vehicle route identifier.</param>
        /// <param name="transportOrderAttachmentStatusId">The transport order attachment status identifier.</param>
        /// <param name="transportOrderAttachmentTypeId">The transport order attachment type identifier.</param>
        /// <param name="showDeleted">if set to <c>true</c> [show deleted].</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>IPagedList&lt;TransportOrderAttachment&gt;.</returns>
        public IPagedList<TransportOrderAttachment> GetAllTransportOrderAttachments(
            int transportOrderId,
            int? transportOrderVehicleId = null,
            int? transportOrderVehicleRouteId = null,
            int? transportOrderAttachmentStatusId = null,
            int? transportOrderAttachmentTypeId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)

        {
            // transportOrderId is applied unconditionally, so a value of zero or less yields only
            // rows whose TransportOrderId matches it, normally none.
            var query = _transportOrderAttachmentRepository.Table;

            // Always filter by transport order ID
            query = query.Where(x => x.TransportOrderId == transportOrderId);

            // Apply optional filters only if they have values
            if (!showDeleted) query = query.Where(x => !x.IsDeleted);
            // For each optional filter, null and values of zero or less both mean "no filter", so
            // zero cannot be used to match rows with that id.
            if (transportOrderVehicleId.HasValue && transportOrderVehicleId.Value > 0) query = query.Where(x => x.TransportOrderVehicleId == transportOrderVehicleId.Value);
            if (transportOrderVehicleRouteId.HasValue && transportOrderVehicleRouteId.Value > 0) query = query.Where(x => x.TransportOrderVehicleRouteId == transportOrderVehicleRouteId.Value);
            if (transportOrderAttachmentStatusId.HasValue && transportOrderAttachmentStatusId.Value > 0) query = query.Where(x => x.TransportOrderAttachmentStatusId == transportOrderAttachmentStatusId.Value);
            if (transportOrderAttachmentTypeId.HasValue && transportOrderAttachmentTypeId.Value > 0) query = query.Where(x => x.TransportOrderAttachmentTypeId == transportOrderAttachmentTypeId.Value);

            // Create the paged list
            return new PagedList<TransportOrderAttachment>(
                query.OrderBy(x => x.DateOfAttachment),
                pageIndex,
                pageSize);
        }

    }
}
