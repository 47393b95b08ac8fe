/*
 * Declares the contract for records pairing a transport vehicle with a transport destination:
 * insert, update, delete, lookup by id, and a paged search.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleDestinationService
    {
        void InsertTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination);
        void UpdateTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination);
        void DeleteTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination);
        TransportVehicleDestination GetTransportVehicleDestinationById(int transportVehicleDestinationId);
        /// <summary>
        /// Vehicle, destination and assignment user are each optional, so any combination can be
        /// passed; the defaults ask for page 0 at int.MaxValue size.
        /// </summary>
        IPagedList<TransportVehicleDestination> GetTransportVehicleDestinations(
            int? transportVehicleId = null,
            int? transportDestinationId = null,
            int? assignmentUserId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
