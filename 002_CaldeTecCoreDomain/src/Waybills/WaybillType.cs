/*
 * Holds a named waybill type with a default flag, a deletion flag, timestamps and the creating and
 * last-updating users.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Waybills
{
    /// <summary>
    /// Type of a waybill; one type may be the default.
    /// </summary>
    public class WaybillType : BaseEntity
    {
        public string WaybillTypeName { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Nullable, so a type can exist without a last updater; LastUpdatedByUser is then null.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
