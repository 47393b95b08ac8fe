/*
 * Records one amount on a current account. CurrentAccountId and TypeId tie it to its account and
 * its transaction type, each paired with a virtual navigation property, and CreatedUserId records
 * who made it.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Movement on a current account, optionally for a transport order.
    /// </summary>
    public class CurrentAccountTransaction : BaseEntity
    {
        public int CurrentAccountId { get; set; }
        public int TypeId { get; set; }
        /// <summary>
        /// Nullable, so a movement need not belong to a transport order; TransportOrder is then
        /// null.
        /// </summary>
        public int? TransportOrderId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Decimal, so the amount is exact in base ten. Nothing here fixes its sign or range.
        /// </summary>
        public decimal Amount { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual CurrentAccount CurrentAccount { get; set; }
        public virtual CurrentAccountTransactionType Type { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual User CreatedUser { get; set; }
    }
}
