/*
 * Lookup row for attachment statuses: a description, flags marking the default, approved and
 * rejected statuses, an active flag, a display order and creation and update audit fields.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderAttachmentStatus : BaseEntity
    {
        public string StatusDescription { get; set; }
        public bool IsDefaultStatus { get; set; }
        /// <summary>
        /// Independent booleans; the class does not stop one row from being both approved and
        /// rejected, or several rows being default.
        /// </summary>
        public bool IsApprovedStatus { get; set; }
        public bool IsRejectedStatus { get; set; }
        public bool IsActive { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        #region Navigation properties

        public virtual User CreatedByUser { get; set; }

        public virtual User LastUpdatedByUser { get; set; }

        #endregion
    }
}
