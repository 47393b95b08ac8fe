/*
 * Ownership type lookup with a name, an IsExisting flag, soft deletion and audit fields. Its
 * update date is named UpdatedDate rather than UpdatedOn, and this class gives IsExisting no
 * further meaning.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleOwnershipType : BaseEntity
    {
        public string OwnershipTypeName { get; set; }
        public bool IsExisting { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
