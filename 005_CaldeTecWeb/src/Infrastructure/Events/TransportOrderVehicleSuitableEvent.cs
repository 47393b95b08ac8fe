/*
 * Message object holding the vehicle to be marked Suitable; the consumer changes this instance
 * only if that status exists.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using System.Web;

namespace CaldeTec.Web.Infrastructure.Events
{
    public class TransportOrderVehicleSuitableEvent
    {
        public TransportVehicle TransportVehicle { get; set; }

        public TransportOrderVehicleSuitableEvent(
            TransportVehicle transportVehicle)
        {
            TransportVehicle = transportVehicle;
        }
    }
}
