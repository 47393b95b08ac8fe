/*
 * Sets a vehicle to the Suitable status when a TransportOrderVehicleSuitableEvent is handled, by
 * looking up that status by name and saving the event's vehicle with its id.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportVehicles.Constants;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportVehicles.Abstract;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Events.Consumers
{
    public class TransportOrderVehicleSuitableEventConsumers :
        IConsumer<TransportOrderVehicleSuitableEvent>
    {
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleStatusService _transportVehicleStatusService;

        public TransportOrderVehicleSuitableEventConsumers(
            ITransportVehicleService transportVehicleService,
            ITransportVehicleStatusService transportVehicleStatusService)
        {
            _transportVehicleService = transportVehicleService;
            _transportVehicleStatusService = transportVehicleStatusService;
        }

        public void HandleEvent(TransportOrderVehicleSuitableEvent eventMessage)
        {
            // Only the first status whose name matches Suitable is used.
            var transportVehicleStatus = _transportVehicleStatusService.GetTransportVehicleStatuses(
                transportVehicleStatusName: TransportVehicleStatusNames.Suitable).FirstOrDefault();
            // When no such status exists, the vehicle is neither changed nor saved and the event
            // has no effect.
            if (transportVehicleStatus != null)
            {
                // The vehicle on the event is changed in place before it is saved.
                eventMessage.TransportVehicle.TransportVehicleStatusId = transportVehicleStatus.Id;
                _transportVehicleService.UpdateTransportVehicle(eventMessage.TransportVehicle);
            }
        }
    }
}
