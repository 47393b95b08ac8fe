/*
 * View model for the header of one UETDS transport notification. Company, transport order, vehicle
 * and status are each held as an id paired with a display value under one resource label, and the
 * status also carries a color code. It stores two plate numbers, two driver identity numbers, the
 * transport type code, the result code and message, a deletion flag and audit data. It also owns a
 * list of load lines, each of which can point back to it.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationModel : BaseAppEntityModel
    {
        /// <summary>
        /// The list property has no initializer, so the null check always passes here and every new
        /// model starts with an empty load list. Code that adds lines can call Add without checking
        /// for null first.
        /// </summary>
        public UETDSTransportNotificationModel()
        {
            if (UETDSTransportNotificationInfoLoadModelList == null)
            {
                UETDSTransportNotificationInfoLoadModelList = new List<UETDSTransportNotificationLoadInfoModel>();
            }
        }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.Company")]
        public int CompanyId { get; set; }
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportOrder")]
        public int TransportOrderId { get; set; }
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportOrder")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportVehicle")]
        public int TransportVehicleId { get; set; }
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportVehicle")]
        public string TransportVehiclePlateNumber { get; set; }

        /// <summary>
        /// The status id and result code here are non-nullable ints, unlike the list model's
        /// filters, so an unset value reads as 0.
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSTransportNotificationStatus")]
        public int UETDSTransportNotificationStatusId { get; set; }
        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSTransportNotificationStatus")]
        public string UETDSTransportNotificationStatusName { get; set; }

        /// <summary>
        /// Has no label. It carries the status's color code to display alongside its name.
        /// </summary>
        public string UETDSTransportNotificationStatusColorCode { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.PlateNumber1")]
        public string PlateNumber1 { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.PlateNumber2")]
        public string PlateNumber2 { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.Driver1IDNumber")]
        public string Driver1IDNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.Driver2IDNumber")]
        public string Driver2IDNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.TransportTypeCode")]
        public int TransportTypeCode { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSNotificationResultCode")]
        public int UETDSNotificationResultCode { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotification.Fields.UETDSNotificationResultMessage")]
        public string UETDSNotificationResultMessage { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// The full-name fields have no label of their own and go with the user id field just above
        /// each of them.
        /// </summary>
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        public string LastUpdatedByUserFullName { get; set; }

        public List<UETDSTransportNotificationLoadInfoModel> UETDSTransportNotificationInfoLoadModelList { get; set; }
    }
}
