/*
 * Declares create, update, delete and lookup operations for transport order attachment statuses.
 * The delete method has no hard-delete flag.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    public interface ITransportOrderAttachmentStatusService
    {
        void InsertTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus);

        void UpdateTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus);

        void DeleteTransportOrderAttachmentStatus(TransportOrderAttachmentStatus transportOrderAttachmentStatus);

        TransportOrderAttachmentStatus GetTransportOrderAttachmentStatusById(int transportOrderAttachmentStatusId);

        /// <summary>
        /// The three nullable flags mark default, approved and rejected statuses. showActive
        /// defaults to true, and the paging defaults are page 0 with size int.MaxValue.
        /// </summary>
        IPagedList<TransportOrderAttachmentStatus> GetAllTransportOrderAttachmentStatus(bool? isDefaultStatus = null,
            bool? isApprovedStatus = null, bool? isRejectedStatus = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
