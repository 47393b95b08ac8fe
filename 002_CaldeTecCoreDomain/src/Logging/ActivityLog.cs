/*
 * Holds one activity entry: its type, the acting user, a comment and the creation time.
 * ActivityLogMap makes both the type and the user required.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Logging
{
    /// <summary>
    /// One logged user activity.
    /// </summary>
    public class ActivityLog : BaseEntity
    {
        public int ActivityLogTypeId { get; set; }
        public int UserId { get; set; }
        public string Comment { get; set; }
        public DateTime CreatedOn { get; set; }

        public virtual ActivityLogType ActivityLogType { get; set; }
        public virtual User User { get; set; }
    }
}
