/*
 * Freight price for one vehicle type and one destination in a given currency, dated by
 * EffectiveDate, with a soft-delete flag and created and updated audit fields.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class FreightPrice : BaseEntity
    {
        public int TransportVehicleTypeId { get; set; }
        public int TransportDestinationId { get; set; }
        public int CurrencyId { get; set; }
        public DateTime EffectiveDate { get; set; }
        public decimal Price { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable, so a record that was never updated keeps
        /// both null, while the creation pair is always required.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual Currency Currency { get; set; }

        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
    }
}
