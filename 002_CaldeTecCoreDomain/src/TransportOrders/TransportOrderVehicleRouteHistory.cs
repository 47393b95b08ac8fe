/*
 * Records one transport status change for a vehicle route, with the new status, the change time
 * and the user who made it.
 */
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderVehicleRouteHistory: BaseEntity
    {
        public int TransportOrderVehicleRouteId { get; set; }
        public int NewTransportStatusId { get; set; }
        /// <summary>
        /// Required here, unlike the optional change date in TransportOrderHistory.
        /// </summary>
        public System.DateTime TransportStatusChangeDate { get; set; }
        public int UserId { get; set; }

        #region Navigation properties

        public virtual TransportOrderVehicleRoute TransportOrderVehicleRoute { get; set; }
        public virtual TransportStatus NewTransportStatus { get; set; }
        public virtual User User { get; set; }

        #endregion
    }
}
