/*
 * Defines a promotion with an amount, a lower bound, a given count and an optional validity
 * window. It can be scoped by promotion type, region, transport destination, vehicle type, vehicle
 * category, material product group and a single vehicle, and it also carries soft-delete and audit
 * fields. Each scoping id is nullable and paired with a virtual navigation property.
 */
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Promotions
{
    public class Promotion : BaseEntity
    {
        public int? PromotionTypeId { get; set; }
        public int? RegionId { get; set; }
        public int? TransportDestinationId { get; set; }
        public int? TransportVehicleTypeId { get; set; }
        public int? TransportVehicleCategoryId { get; set; }
        public int? MaterialProductGroupId { get; set; }
        public int? TransportVehicleId { get; set; }
        /// <summary>
        /// PromotionLowerBound and PromotionGivenCount are plain ints that start at 0 on a new
        /// object.
        /// </summary>
        public int PromotionLowerBound { get; set; }
        public int PromotionGivenCount { get; set; }
        /// <summary>
        /// Both ends of the validity window are nullable, unlike BonusStation's required StartDate
        /// and EndDate.
        /// </summary>
        public DateTime? ValidityFromDate { get; set; }
        public DateTime? ValidityToDate { get; set; }
        public decimal PromotionAmount { get; set; }
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// Kaydı Oluşturan Tarih
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Pairs with the CreadtedByUser navigation below and, unlike LastUpdatedByUserId, is
        /// required.
        /// </summary>
        public int CreadtedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public virtual PromotionType PromotionType { get; set; }
        public virtual Region Region { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual User CreadtedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
