/*
 * Holds one bonus scheme: its transport destination, name and description, an optional start and
 * end date, a deletion flag and audit fields. Its bonus details come as a lazily created
 * collection.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Payments
{
    /// <summary>
    /// Bonus scheme of a transport destination; its details give the amounts per bonus type.
    /// </summary>
    public class Bonus : BaseEntity
    {
        private ICollection<BonusDetail> _bonusDetails;

        public int TransportDestinationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both dates are nullable, so a scheme can be open at either end. Nothing here makes
        /// StartDate come before EndDate.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual TransportDestination TransportDestination { get; set; }
        public virtual User CreatedUser { get; set; }

        public virtual ICollection<BonusDetail> BonusDetails
        {
            // The first read stores an empty List, so the getter never returns null.
            get { return _bonusDetails ?? (_bonusDetails = new List<BonusDetail>()); }
            // Public setter, so callers can replace the whole set. If it is set to null, the next
            // read creates a fresh empty list.
            set { _bonusDetails = value; }
        }
    }
}
