/*
 * Defines one detail line of a bonus. Required ids tie it to a bonus, a bonus type and a transport
 * vehicle type, and optional ids tie it to a vehicle category and a transfer type. It also has an
 * optional UpperBoundLimit and a collection of BonusAmount rows that point back to it through
 * BonusDetailId.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Payments
{
    public class BonusDetail : BaseEntity
    {
        public int BonusId { get; set; }
        public int BonusTypeId { get; set; }
        public int TransportVehicleTypeId { get; set; }
        public int? TransportVehicleCategoryId { get; set; }
        public int? TransferTypeId { get; set; }
        public int? UpperBoundLimit { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public virtual Bonus Bonus { get; set; }
        public virtual BonusType BonusType { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        public virtual TransferType TransferType { get; set; }
        public virtual User CreatedUser { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        public virtual ICollection<BonusAmount> BonusAmounts { get; set; }
    }
}
