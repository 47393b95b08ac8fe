/*
 * Records one status an order moved into, with the user who made the change and an optional change
 * time.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderHistory: BaseEntity
    {
        public int TransportOrderId { get; set; }
        public int TransportOrderStatusId { get; set; }
        /// <summary>
        /// Nullable, so a history row can exist without a change time.
        /// </summary>
        public DateTime? TransportOrderStatusChangeDate { get; set; }
        public int UserId { get; set; }

        #region Navigation properties

        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportOrderStatus TransportOrderStatus { get; set; }
        public virtual User User { get; set; }

        #endregion
    }
}
