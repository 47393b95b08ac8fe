/*
 * Links one transport vehicle to one transport destination, recording the assigning user, the
 * assignment date and a registered-warehouse flag.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleDestination : BaseEntity
    {
        public int TransportVehicleId { get; set; }
        public int TransportDestinationId { get; set; }
        public DateTime AssignmentDate { get; set; }
        public int AssignmentUserId { get; set; }
        public bool IsRegisteredWarehouse { get; set; }

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportDestinations.TransportDestination TransportDestination { get; set; }
        public virtual User AssignmentUser { get; set; }

        /// <summary>
        /// Does nothing, so every property keeps its default; AssignmentDate starts as
        /// DateTime.MinValue until set.
        /// </summary>
        public TransportVehicleDestination()
        {
        }
    }
}
