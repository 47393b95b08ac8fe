/*
 * Declares the contract for transport vehicle classes: insert, update, delete, fetch by id, and a
 * paged search by class name and legal class code.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleClassService
    {
        void InsertTransportVehicleClass(TransportVehicleClass transportVehicleClass);
        void UpdateTransportVehicleClass(TransportVehicleClass transportVehicleClass);
        void DeleteTransportVehicleClass(TransportVehicleClass transportVehicleClass);
        TransportVehicleClass GetTransportVehicleClassById(int transportVehicleClassId);

        /// <summary>
        /// legalClassCode is an optional int, unlike the string name filter; the defaults ask for
        /// page 0 at int.MaxValue size.
        /// </summary>
        IPagedList<TransportVehicleClass> GetTransportVehicleClasses(
            string vehicleClassName = null,
            int? legalClassCode = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
