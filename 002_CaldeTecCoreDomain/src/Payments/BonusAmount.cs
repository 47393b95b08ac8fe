/*
 * Defines one amount row of a bonus detail. It holds a PortionAmount with optional narrowing
 * fields for material product group, city, town, a portion range and an expiry date, plus
 * soft-delete and audit fields. BonusDetailId is the only required link, and every id has a
 * virtual navigation property beside it.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Payments
{
    public class BonusAmount : BaseEntity
    {
        public int BonusDetailId { get; set; }
        public int? MaterialProductGroupId { get; set; }
        public int? CityId { get; set; }
        public int? TownId { get; set; }
        /// <summary>
        /// Both bounds are nullable and set independently, so a row can carry one bound, both
        /// bounds or neither.
        /// </summary>
        public int? PortionLowerBound { get; set; }
        public int? PortionUpperBound { get; set; }
        public decimal PortionAmount { get; set; }
        public DateTime? ExpireDate { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public virtual BonusDetail BonusDetail { get; set; }
        public virtual MaterialProductGroup MaterialProductGroup { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }
        public virtual User CreatedUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
