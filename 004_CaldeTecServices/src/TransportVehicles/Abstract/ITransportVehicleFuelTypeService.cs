/*
 * Declares the contract for vehicle fuel types: insert, update, delete, lookup by id, and a paged
 * search by fuel type name.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleFuelTypeService
    {
        void InsertTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType);
        void UpdateTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType);
        void DeleteTransportVehicleFuelType(TransportVehicleFuelType transportVehicleFuelType);
        TransportVehicleFuelType GetTransportVehicleFuelTypeById(int transportVehicleFuelTypeId);
        /// <summary>
        /// Every argument is optional, so a call with none asks for page 0 with page size
        /// int.MaxValue.
        /// </summary>
        IPagedList<TransportVehicleFuelType> GetTransportVehicleFuelTypes(
            string fuelTypeName = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
