/*
 * Holds one fuel consumption rate for a required vehicle type and vehicle category. Nullable ids
 * can narrow it to a region, a material product group, a single vehicle or a customer. The extra
 * rates for a second axle, a third axle and a trailer are optional decimals that stay null when
 * not set.
 */
using System;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Core.Domain.Fuel
{
    public class FuelConsumptionRate : BaseEntity
    {
        /// <summary>
        /// A plain decimal; nothing here adds the axle or trailer rates to it or checks its range.
        /// </summary>
        public decimal ConsumptionRate { get; set; }

        public int? RegionId { get; set; }

        public int TransportVehicleTypeId { get; set; }

        public int? MaterialProductGroupId { get; set; }

        public int TransportVehicleCategoryId { get; set; }

        public int? TransportVehicleId { get; set; }

        public decimal? SecondAxleAdditionalRate { get; set; }

        public decimal? ThirdAxleAdditionalRate { get; set; }

        public decimal? TrailerAdditionalRate { get; set; }

        public int? CustomerId { get; set; }

        public int AddedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual Customer Customer { get; set; }
        public virtual Region Region { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual User AddedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
