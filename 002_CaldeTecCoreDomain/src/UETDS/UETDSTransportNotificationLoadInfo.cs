/*
 * One load line of a UETDS transport notification. It holds sender and receiver tax numbers and
 * names, and loading and unloading places given as country, province and town codes. It also holds
 * times, a measure code and quantity, a UN number and a carry type. It links back to the parent
 * notification, the transport order vehicle material and the request destination material, and
 * holds result code, message, reference number, status and cancellation fields. Soft-delete and
 * audit fields follow.
 */
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSTransportNotificationLoadInfo : BaseEntity
    {
        public int UETDSTransportNotificationId { get; set; }
        public string SenderTaxNumber { get; set; }
        public string SenderCompanyName { get; set; }
        public string ReceiverTaxNumber { get; set; }
        public string ReceiverCompanyName { get; set; }
        public int LoadingCountryCode { get; set; }
        /// <summary>
        /// The place codes are plain ints, so they are 0 when unset, and no lookup is enforced
        /// here.
        /// </summary>
        public int LoadingProvinceMernisCode { get; set; }
        public int LoadingTownMernisCode { get; set; }
        public int UnloadingCountryCode { get; set; }
        public int UnloadingProvinceMernisCode { get; set; }
        public int UnloadingTownMernisCode { get; set; }
        public DateTime LoadingDateTime { get; set; }
        public DateTime UnloadingDateTime { get; set; }
        public string MeasureCode { get; set; }
        /// <summary>
        /// The quantity is a decimal, and MeasureCode is a string code rather than a UnitOfMeasure
        /// id like the one LoadingType uses.
        /// </summary>
        public decimal LoadQuantity { get; set; }
        public string UNNumber { get; set; }
        public int UNCarryType { get; set; }
        public int TransportOrderVehicleMaterialId { get; set; }
        public int TransportRequestDestinationMaterialId { get; set; }
        public string LoadOtherDescription { get; set; }
        /// <summary>
        /// An int that is 0 until set; this class does not make it unique within a notification.
        /// </summary>
        public int SortingNumber { get; set; }
        public int UETDSNotificationResultCode { get; set; }
        public string UETDSNotificationResultMessage { get; set; }
        /// <summary>
        /// The reference number is a long, while the other numeric result and cancel fields are
        /// ints.
        /// </summary>
        public long UETDSNotificationReferenceNumber { get; set; }
        public int UETDSTransportNotificationStatusId { get; set; }
        public int UETDSTransportNotificationCancelCode { get; set; }
        public string UETDSTransportNotificationCancelDescription { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual UETDSTransportNotification UETDSTransportNotification { get; set; }
        public virtual TransportOrderVehicleMaterial TransportOrderVehicleMaterial { get; set; }
        public virtual TransportRequestDestinationMaterial TransportRequestDestinationMaterial { get; set; }
        public virtual UETDSTransportNotificationStatus UETDSTransportNotificationStatus { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
