/*
 * Climate type lookup with a name, active and deleted flags, and audit fields named
 * RecordAddedDate and RecordUpdateDate instead of the CreatedOn shape.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleClimateType : BaseEntity
    {
        public string ClimateType { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        /// <summary>
        /// Null until the record is first updated.
        /// </summary>
        public int? RecordUpdatedByUserId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public virtual User AddedByUser { get; set; }
        public virtual User RecordUpdatedByUser { get; set; }
    }
}
