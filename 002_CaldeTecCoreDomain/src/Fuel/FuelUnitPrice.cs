/*
 * A unit fuel price from one provider for one transport destination on a given date.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Fuel
{
    public class FuelUnitPrice : BaseEntity
    {
        public int TransportDestinationId { get; set; }
        public int FuelProviderId { get; set; }
        public DateTime PriceDate { get; set; }
        public decimal UnitPrice { get; set; }

        public bool IsDeleted { get; set; }
        /// <summary>
        /// Named CreatedDate and UpdatedDate here, unlike CreatedOn and UpdatedOn on the other
        /// audited fuel types. Nothing here prevents two prices for the same destination, provider
        /// and date.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual TransportDestination TransportDestination { get; set; }
        public virtual FuelProvider FuelProvider { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
