using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Vehicles
{
    /// <summary>
    /// Vehicle brand with its models. Standard brands may be changed by system administrators only.
    /// </summary>
    public class VehicleBrand : BaseEntity
    {
        private ICollection<VehicleBrandModel> _vehicleBrandModels;

        public string BrandName { get; set; }
        public string Description { get; set; }
        public bool IsStandart { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public virtual ICollection<VehicleBrandModel> VehicleBrandModels
        {
            get { return _vehicleBrandModels ?? (_vehicleBrandModels = new List<VehicleBrandModel>()); }
            protected set { _vehicleBrandModels = value; }
        }
    }
}
