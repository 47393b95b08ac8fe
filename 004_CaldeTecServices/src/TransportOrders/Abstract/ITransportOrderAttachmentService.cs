/*
 * Declares create, update, delete and lookup operations for attachments of a transport order. A
 * search can also be narrowed to a vehicle or a vehicle route.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    public interface ITransportOrderAttachmentService
    {
        void InsertTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment);

        void UpdateTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment);

        void DeleteTransportOrderAttachment(TransportOrderAttachment transportOrderAttachment, bool isHardDelete = false);

        TransportOrderAttachment GetTransportOrderAttachmentById(int transportOrderAttachmentId);

        /// <summary>
        /// transportOrderId is the only required argument. The vehicle, vehicle route, status and
        /// type ids are optional, and showDeleted defaults to false.
        /// </summary>
        IPagedList<TransportOrderAttachment> GetAllTransportOrderAttachments(int transportOrderId, int? transportOrderVehicleId = null, int? transportOrderVehicleRouteId = null,
            int? transportOrderAttachmentStatusId = null, int? transportOrderAttachmentTypeId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
