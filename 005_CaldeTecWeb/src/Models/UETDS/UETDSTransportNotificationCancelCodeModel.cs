/*
 * Holds one cancel code record for display and editing: an order number, a text code and its
 * description. It also carries a soft-delete flag and created/updated audit data, with user ids
 * and optional UserModel objects. Unlike the load type model, its code is a string rather than a
 * nullable int.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationCancelCodeModel : BaseAppEntityModel
    {
        /// <summary>
        /// TASIMA BILDIRI TURU KODU
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.OrderNumber")]
        public int OrderNumber { get; set; }

        /// <summary>
        /// TASIMA BILDIRI ISLEM KODU
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.CancelCode")]
        public string CancelCode { get; set; }

        /// <summary>
        /// TASIMA BILDIRI ISLEM ACIKLAMASI
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.CancelCodeDescription")]
        public string CancelCodeDescription { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// The id and navigation here are named UpdatedByUserId and UpdatedByUser, while the
        /// display key and the load type model use LastUpdatedBy. Mapping code must use these
        /// property names exactly as written.
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.LastUpdatedByUser")]
        public int? UpdatedByUserId { get; set; }

        /// <summary>
        /// Both user objects start null; nothing in this class creates them.
        /// </summary>
        public UserModel CreatedByUser { get; set; }

        public UserModel UpdatedByUser { get; set; }
    }
}
