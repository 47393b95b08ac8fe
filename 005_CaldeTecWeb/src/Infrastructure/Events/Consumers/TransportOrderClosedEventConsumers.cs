/*
 * Records a status-history row when an order-closed event is handled: the single handler builds a
 * TransportOrderHistory from the event's order id and closed-status id, stamps it with a time and
 * the current user, and inserts it through the history service in one call.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;

namespace CaldeTec.Web.Infrastructure.Events.Consumers
{
    public class TransportOrderClosedEventConsumers : IConsumer<TransportOrderClosedEvent>
    {
        private readonly ITransportOrderHistoryService _transportOrderHistoryService;
        private readonly IWorkContext _workContext;

        public TransportOrderClosedEventConsumers(
            ITransportOrderHistoryService transportOrderHistoryService,
            IWorkContext workContext)
        {
            _transportOrderHistoryService = transportOrderHistoryService;
            _workContext = workContext;
        }

        public void HandleEvent(TransportOrderClosedEvent eventMessage)
        {
            #region TransportOrderHistory

            var transportOrderHistory = new TransportOrderHistory()
            {
                TransportOrderId = eventMessage.TransportOrder.Id,
                TransportOrderStatusId = eventMessage.TransportOrderClosedStatus.Id,
                TransportOrderStatusChangeDate = System.DateTime.Now,
                UserId = _workContext.CurrentUser.Id
            };

            _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);

            #endregion
        }
    }
}
