/*
 * Lookup row for order statuses: a description, a display order and independent flags for default,
 * vehicle-assigned, finalized, closed, cancelled, active, standard and moving.
 */
namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderStatus : BaseEntity
    {
        public string TransportOrderStatusDescription { get; set; }
        public bool IsDefaultStatus { get; set; }
        /// <summary>
        /// No flag here excludes another; a row could be both closed and cancelled.
        /// </summary>
        public bool IsVehicleAssigned { get; set; }
        public bool IsFinalized { get; set; }
        public bool IsClosed { get; set; }
        public bool IsCancelled { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
        public bool IsStandart { get; set; }
        public bool IsMoving { get; set; }
    }
}
