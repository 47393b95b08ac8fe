/*
 * History row for a transport notification, holding one load entry's details. These cover sender
 * and receiver tax numbers and names, loading and unloading country, province and town codes and
 * times, measure, quantity, UN number and carry type. Each row also records the referenced
 * material and the result code, message and reference number. It links back to the notification,
 * its load info row and a status, and keeps soft-delete and audit stamps.
 */
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSTransportNotificationHistory : BaseEntity
    {
        public int UETDSTransportNotificationId { get; set; }
        public int UETDSTransportNotificationLoadInfoId { get; set; }
        public string SenderTaxNumber { get; set; }
        public string SenderCompanyName { get; set; }
        public string ReceiverTaxNumber { get; set; }
        public string ReceiverCompanyName { get; set; }
        /// <summary>
        /// Location parts are plain integer codes with no navigation properties, so nothing in this
        /// entity ties them to lookup rows.
        /// </summary>
        public int LoadingCountryCode { get; set; }
        public int LoadingProvinceMernisCode { get; set; }
        public int LoadingTownMernisCode { get; set; }
        public int UnloadingCountryCode { get; set; }
        public int UnloadingProvinceMernisCode { get; set; }
        public int UnloadingTownMernisCode { get; set; }
        public DateTime LoadingDateTime { get; set; }
        public DateTime UnloadingDateTime { get; set; }
        public string MeasureCode { get; set; }
        public decimal LoadQuantity { get; set; }
        public string UNNumber { get; set; }
        public int UNCarryType { get; set; }
        public int TransportOrderVehicleMaterialId { get; set; }
        public string LoadOtherDescription { get; set; }
        public int SortingNumber { get; set; }
        public int UETDSNotificationResultCode { get; set; }
        public string UETDSNotificationResultMessage { get; set; }
        /// <summary>
        /// Typed as long, unlike the int result code, so reference numbers beyond the int range
        /// fit.
        /// </summary>
        public long UETDSNotificationReferenceNumber { get; set; }
        public int UETDSTransportNotificationStatusId { get; set; }
        /// <summary>
        /// The cancel code and its description are plain values with no navigation property, so
        /// changes to other rows do not alter them.
        /// </summary>
        public int UETDSTransportNotificationCancelCode { get; set; }
        public string UETDSTransportNotificationCancelDescription { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }



        public virtual UETDSTransportNotification UETDSTransportNotification { get; set; }
        public virtual UETDSTransportNotificationLoadInfo UETDSTransportNotificationLoadInfo { get; set; }
        public virtual TransportOrderVehicleMaterial TransportOrderVehicleMaterial { get; set; }
        public virtual UETDSTransportNotificationStatus UETDSTransportNotificationStatus { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
