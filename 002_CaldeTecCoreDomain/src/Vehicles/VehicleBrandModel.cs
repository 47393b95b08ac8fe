using System;

namespace CaldeTec.Core.Domain.Vehicles
{
    /// <summary>
    /// Model of a vehicle brand. Standard models may be changed by system administrators only.
    /// </summary>
    public class VehicleBrandModel : BaseEntity
    {
        public int VehicleBrandId { get; set; }
        public string ModelName { get; set; }
        public int MaxLoadingCapacity { get; set; }
        public bool IsStandart { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public virtual VehicleBrand VehicleBrand { get; set; }
    }
}
