/*
 * Moves a vehicle to the OnTransport status when a TransportOrderVehicleOnTransportEvent is
 * handled: it looks up the status row by name, copies its id onto the event's vehicle and saves
 * that vehicle. The vehicle object is changed in place, so whoever raised the event sees the new
 * status id.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportVehicles.Constants;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportVehicles.Abstract;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Events.Consumers
{
    public class TransportOrderVehicleOnTransportEventConsumers :
        IConsumer<TransportOrderVehicleOnTransportEvent>
    {
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleStatusService _transportVehicleStatusService;

        public TransportOrderVehicleOnTransportEventConsumers(
            ITransportVehicleService transportVehicleService,
            ITransportVehicleStatusService transportVehicleStatusService)
        {
            _transportVehicleService = transportVehicleService;
            _transportVehicleStatusService = transportVehicleStatusService;
        }

        public void HandleEvent(TransportOrderVehicleOnTransportEvent eventMessage)
        {
            // Expects a status named OnTransport to exist; if several match, the first one
            // returned is used.
            var transportVehicleStatus = _transportVehicleStatusService.GetTransportVehicleStatuses(
                transportVehicleStatusName: TransportVehicleStatusNames.OnTransport).FirstOrDefault();
            eventMessage.TransportVehicle.TransportVehicleStatusId = transportVehicleStatus.Id;
            _transportVehicleService.UpdateTransportVehicle(eventMessage.TransportVehicle);
        }
    }
}
