/*
 * Defines a customer-bound bonus rule with a name, a date range, two portion amounts and a portion
 * range. It can be narrowed by region, loading and unloading destinations, vehicle type and
 * category, material group, material product group and transfer type. Unlike the other bonus
 * classes, it sets defaults in code, so a new object is active, not deleted and stamped with a
 * creation time.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Directory;
using System;

namespace CaldeTec.Core.Domain.Payments
{
    public class BonusStation : BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int CustomerId { get; set; }
        public int? RegionId { get; set; }
        public int? LoadingTransportDestinationId { get; set; }
        public int? TransportVehicleTypeId { get; set; }
        public int? TransportVehicleCategoryId { get; set; }
        /// <summary>
        /// Settlement and clearance amounts are separate required decimals, and both read 0 if they
        /// are never set.
        /// </summary>
        public decimal PortionAmountSettlement { get; set; }
        public decimal PortionAmountClearance { get; set; }
        /// <summary>
        /// StartDate and EndDate are not nullable, so one that is never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? PortionLowerBound { get; set; }
        public int? PortionUpperBound { get; set; }
        public int? UnLoadingTransportDestinationId { get; set; }
        public int? MaterialGroupId { get; set; }
        public int? MaterialProductGroupId { get; set; }
        public bool IsActive { get; set; } = true;
        public int? TransferTypeId { get; set; }
        public bool IsDeleted { get; set; } = false;
        public int CreatedUserId { get; set; }
        /// <summary>
        /// DateTime.Now gives the local time at the moment the object is built. An object built at
        /// 09:00 and saved at 09:05 keeps 09:00 unless this property is overwritten.
        /// </summary>
        public DateTime CreatedOn { get; set; } = DateTime.Now;
        public int? LastUpdatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual Region Region { get; set; }
        public virtual TransportDestination LoadingTransportDestination { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual TransportDestination UnLoadingTransportDestination { get; set; }
        public virtual MaterialGroup MaterialGroup { get; set; }
        public virtual MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual TransferType TransferType { get; set; }
        public virtual User CreatedUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
