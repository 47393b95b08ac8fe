/*
 * View model for a UETDS transport notification status, checked by
 * UETDSTransportNotificationStatusValidator through the FluentValidation attribute. It holds an
 * order number, a name, a color code and a deletion flag. Audit data appears both as ids with full
 * names and as user models.
 */
using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.UETDS;

namespace CaldeTec.Web.Models.UETDS
{
    [Validator(typeof(UETDSTransportNotificationStatusValidator))]
    public class UETDSTransportNotificationStatusModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.Order")]
        public int OrderNumber { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.Name")]
        public string StatusName { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.ColorCode")]
        public string StatusColorCode { get; set; }

        /// <summary>
        /// Has no display label, so it is not shown with a resource name like the other fields.
        /// </summary>
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.CreatedOn")]
        public System.DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        public string CreatedUserFullName { get; set; }

        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.UpdatedOn")]
        public System.DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Nullable, as UpdatedOn is, so both can stay empty when no update has been made. The id
        /// and full name sit alongside the separate user model references below.
        /// </summary>
        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        public string LastUpdatedUserFullName { get; set; }
        public UserModel CreatedByUser { get; set; }
        public UserModel LastUpdatedByUser { get; set; }
    }
}
