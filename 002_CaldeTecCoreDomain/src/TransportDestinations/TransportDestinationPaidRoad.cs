/*
 * Defines a paid road charge between two transport destinations. It holds entry and exit station
 * names as free text, the amount paid and whether the same road is used on the way back, along
 * with soft-delete and audit fields.
 */
using System;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    public class TransportDestinationPaidRoad:BaseEntity
    {
        public int FromTransportDestinationId { get; set; }
        public int ToTransportDestinationId { get; set; }
        public string FromPaidRoadStationName { get; set; }
        public string ToPaidRoadStationName { get; set; }
        public decimal PaidAmount { get; set; }
        /// <summary>
        /// A plain bool, so it reads false until set.
        /// </summary>
        public bool IsSameRoadUsedForReturn { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public virtual TransportDestination FromTransportDestination { get; set; }
        public virtual TransportDestination ToTransportDestination { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
