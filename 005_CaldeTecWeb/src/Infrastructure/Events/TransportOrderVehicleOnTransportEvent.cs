/*
 * Message object holding the vehicle to be marked OnTransport; the consumer changes and saves this
 * same instance.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using System.Web;

namespace CaldeTec.Web.Infrastructure.Events
{
    public class TransportOrderVehicleOnTransportEvent
    {
        public TransportVehicle TransportVehicle { get; set; }

        public TransportOrderVehicleOnTransportEvent(
            TransportVehicle transportVehicle)
        {
            TransportVehicle = transportVehicle;
        }
    }
}
