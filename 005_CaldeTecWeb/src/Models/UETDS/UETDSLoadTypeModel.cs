/*
 * Holds one load type record for display and editing: an order number, an optional numeric code
 * and a name. It also carries a soft-delete flag and created/updated audit data, with the user ids
 * as plain numbers and optional UserModel objects for the same users.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSLoadTypeModel : BaseAppEntityModel
    {
        /// <summary>
        /// TASIMA BILDIRI TURU KODU
        /// </summary>
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.OrderNumber")]
        public int OrderNumber { get; set; }

        /// <summary>
        /// YUK TURU KODU
        /// </summary>
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.LoadTypeCode")]
        public int? LoadTypeCode { get; set; }

        /// <summary>
        /// YUK TURU KODU ACIKLAMASI
        /// </summary>
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.Name")]
        public string LoadTypeName { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.UETDSLoadType.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.UETDSLoadType.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable, so an update can be absent. CreatedOn
        /// and CreatedByUserId are not nullable and default to DateTime.MinValue and 0 when never
        /// set.
        /// </summary>
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.UETDSLoadType.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        /// <summary>
        /// Neither user object is created here, so both stay null until assigned; the ids above can
        /// be set without them.
        /// </summary>
        public UserModel CreatedByUser { get; set; }
        public UserModel LastUpdatedByUser { get; set; }
    }
}
