/*
 * Lift type lookup with a name, active and deleted flags, and Record-prefixed audit fields shaped
 * like those on the climate and till type classes.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleLiftType : BaseEntity
    {
        public string LiftType { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public int? RecordUpdatedByUserId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public virtual User AddedByUser { get; set; }
        public virtual User RecordUpdatedByUser { get; set; }
    }
}
