/*
 * Holds a named kind of bonus with a description, a deletion flag and audit fields. It also gives
 * the bonus details of that kind as a collection.
 */
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Payments
{
    /// <summary>
    /// Kind of bonus paid on a bonus detail.
    /// </summary>
    public class BonusType : BaseEntity
    {
        private ICollection<BonusDetail> _bonusDetails;

        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual User CreatedUser { get; set; }

        public virtual ICollection<BonusDetail> BonusDetails
        {
            // The first read creates and keeps an empty List, so callers can enumerate or Add
            // without checking for null.
            get { return _bonusDetails ?? (_bonusDetails = new List<BonusDetail>()); }
            // Protected, so only this class or a subclass can swap in another collection.
            protected set { _bonusDetails = value; }
        }
    }
}
