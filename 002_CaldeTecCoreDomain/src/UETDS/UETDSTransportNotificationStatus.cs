/*
 * Notification status lookup with a name, a colour code string, a soft-delete flag and audit
 * fields; load info rows point to it by UETDSTransportNotificationStatusId.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSTransportNotificationStatus : BaseEntity
    {
        public string StatusName { get; set; }
        public string StatusColorCode { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
