/*
 * Holds one accounting-software status description with default and deleted flags; the creator and
 * creation date are required, while the update fields stay null until a change.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Customers
{
    public class AccountingSoftwareStatus : BaseEntity
    {
        public string StatusDescription { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
