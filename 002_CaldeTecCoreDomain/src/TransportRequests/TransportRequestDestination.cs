/*
 * Places a destination into a transport request with a destination type, the user who added it,
 * its position in the route and a deletion flag, and owns a collection of materials created empty
 * on first read.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestDestination : BaseEntity
    {
        private ICollection<TransportRequestDestinationMaterial> _transportRequestDestinationMaterials;

        public int TransportRequestId { get; set; }
        public int TransportDestinationId { get; set; }
        public int TransportRequestDestinationTypeId { get; set; }
        public int AddedByUserId { get; set; }
        /// <summary>
        /// A plain int; the class neither checks that sequence values are unique within a request
        /// nor renumbers them when a row is deleted.
        /// </summary>
        public int TransportationRouteSequence { get; set; }
        /// <summary>
        /// Flagged rows remain in the parent's collection; this class does not filter them out.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        #region Navigation properties

        public virtual TransportRequest TransportRequest { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual TransportRequestDestinationType TransportRequestDestinationType { get; set; }
        public virtual User AddedByUser { get; set; }

        public virtual ICollection<TransportRequestDestinationMaterial> TransportRequestDestinationMaterials
        {
            // The first read stores and returns an empty List, so the materials collection is
            // never null.
            get { return _transportRequestDestinationMaterials ?? (_transportRequestDestinationMaterials = new List<TransportRequestDestinationMaterial>()); }
            protected set { _transportRequestDestinationMaterials = value; }
        }
        #endregion
    }
}
