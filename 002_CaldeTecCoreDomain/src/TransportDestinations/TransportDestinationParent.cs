/*
 * Records a link from one transport destination to a parent destination. The assigning user and
 * time are required fields, and the removing user and time are nullable. Unlike
 * TransportDestination.ParentTransportDestinationId, which holds one parent, nothing here limits
 * how many such rows a destination has.
 */
using System;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    public class TransportDestinationParent:BaseEntity
    {
        public int TransportDestinationId { get; set; }
        public int ParentTransportDestinationId { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Atama Tarihi
        /// </summary>
        public DateTime AssignedDate { get; set; }
        /// <summary>
        /// Atamayı Yapan Kullanıcı Id  
        /// </summary>
        public int AssignedUserId { get; set; }
        /// <summary>
        /// Kaldırılma Tarihi
        /// </summary>
        public DateTime? RemovedDate { get; set; }
        /// <summary>
        /// Kaldıran Kullanıcı Id
        /// </summary>
        public int? RemovedUserId { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual TransportDestination ParentTransportDestination { get; set; }
        public virtual User AssignedUser { get; set; }
        public virtual User RemovedUser { get; set; }

    }
}
