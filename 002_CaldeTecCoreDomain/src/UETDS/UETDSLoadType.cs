/*
 * Lookup entity for load types: a numeric code paired with a display name, plus a soft-delete flag
 * and creation and last-update audit stamps linked to the users who made them.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSLoadType : BaseEntity
    {
        public int LoadTypeCode { get; set; }
        public string LoadTypeName { get; set; }
        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
