/*
 * Links a transport vehicle to a trailer, recording the assigning user, the assignment date and
 * whether the link is active.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleTrailer : BaseEntity
    {
        public int TransportVehicleId { get; set; }
        public int TrailerId { get; set; }
        public DateTime AssignmentDate { get; set; }
        public int AssignmentUserId { get; set; }
        public bool IsActive { get; set; }

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual Trailer Trailer { get; set; }
        public virtual User AssignmentUser { get; set; }

        /// <summary>
        /// Empty constructor; IsActive starts false until set.
        /// </summary>
        public TransportVehicleTrailer()
        {
        }
    }
}
