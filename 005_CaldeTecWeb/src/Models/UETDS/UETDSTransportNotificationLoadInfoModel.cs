/*
 * Holds one load line of a UETDS transport notification. It covers the sender and receiver tax
 * numbers and names, the loading and unloading places as numeric codes with names, the times, and
 * the load type, unit, quantity, freight price, UN number and carry type. It also records the
 * line's result code, message and reference number, its status and cancellation data, and audit
 * users and times. It links back to its parent notification and to a transport order vehicle
 * material, and has no validator or display labels.
 */
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.UserManagement;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationLoadInfoModel : BaseAppEntityModel
    {
        public int UETDSTransportNotificationId { get; set; }

        public string SenderTaxNumber { get; set; }

        public string SenderCompanyName { get; set; }

        public string ReceiverTaxNumber { get; set; }

        public string ReceiverCompanyName { get; set; }

        /// <summary>
        /// Each place level pairs an int code with a name. Because the codes are plain ints, an
        /// unset code reads as 0.
        /// </summary>
        public int LoadingCountryCode { get; set; }
        public string LoadingCountryName { get; set; }

        public int LoadingProvinceMernisCode { get; set; }
        public string LoadingProvinceName { get; set; }

        public int LoadingTownMernisCode { get; set; }
        public string LoadingTownName { get; set; }

        public int UnloadingCountryCode { get; set; }
        public string UnloadingCountryName { get; set; }

        public int UnloadingProvinceMernisCode { get; set; }
        public string UnloadingProvinceName { get; set; }

        public int UnloadingTownMernisCode { get; set; }
        public string UnloadingTownName { get; set; }

        public DateTime LoadingDateTime { get; set; }

        public DateTime UnloadingDateTime { get; set; }

        /// <summary>
        /// The load type id here, and the reference number below, are long rather than int.
        /// </summary>
        public long UETDSLoadTypeId { get; set; }

        public string MeasureCode { get; set; }

        public decimal LoadQuantity { get; set; }

        public decimal FreightPrice { get; set; }

        public string UNNumber { get; set; }

        public int UNCarryType { get; set; }

        public int TransportOrderVehicleMaterialId { get; set; }
        public TransportOrderVehicleMaterialModel TransportOrderVehicleMaterial { get; set; }

        public string LoadOtherDescription { get; set; }

        public int SortingNumber { get; set; }

        public int UETDSNotificationResultCode { get; set; }

        public string UETDSNotificationResultMessage { get; set; }

        public long UETDSNotificationReferenceNumber { get; set; }

        public int UETDSTransportNotificationStatusId { get; set; }
        public UETDSTransportNotificationStatusModel UETDSTransportNotificationStatus { get; set; }

        public int UETDSTransportNotificationCancelCode { get; set; }

        public string UETDSTransportNotificationCancelDescription { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public UserModel CreatedByUser { get; set; }

        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public UserModel LastUpdatedByUser { get; set; }

        /// <summary>
        /// Reference back to the parent notification, whose load list holds models of this type.
        /// When both sides are set, the two references form a cycle.
        /// </summary>
        public UETDSTransportNotificationModel UETDSTransportNotification { get; set; }
    }
}
