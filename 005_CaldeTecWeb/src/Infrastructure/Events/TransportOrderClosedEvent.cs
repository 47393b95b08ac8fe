/*
 * Message object holding an order and the status it was closed with; its consumer writes a history
 * row from the order's id and that status's id.
 */
using CaldeTec.Core.Domain.TransportOrders;
using System.Web;

namespace CaldeTec.Web.Infrastructure.Events
{
    public class TransportOrderClosedEvent
    {
        public TransportOrderClosedEvent(
            TransportOrder transportOrder,
            TransportOrderStatus transportOrderClosedStatus)
        {
            TransportOrder = transportOrder;
            TransportOrderClosedStatus = transportOrderClosedStatus;
        }

        public TransportOrder TransportOrder { get; set; }
        public TransportOrderStatus TransportOrderClosedStatus { get; set; }
    }
}
