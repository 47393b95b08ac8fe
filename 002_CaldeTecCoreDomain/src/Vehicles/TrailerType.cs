/*
 * Holds a named trailer type with a description, a deletion flag, timestamps and the creating and
 * last-updating users.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Vehicles
{
    /// <summary>
    /// Type of a trailer.
    /// </summary>
    public class TrailerType : BaseEntity
    {
        public string TrailerTypeName { get; set; }
        public string Description { get; set; }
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
