/*
 * Declares the contract for vehicle types and their box types in one interface. Vehicle types have
 * CRUD with an optional hard delete, get by id, a predicate query and a paged search. Box types
 * have CRUD, get by id, and a paged search that accepts a vehicle type id.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleTypeService
    {
        void InsertTransportVehicleType(TransportVehicleType transportVehicleType);
        void UpdateTransportVehicleType(TransportVehicleType transportVehicleType);
        void DeleteTransportVehicleType(TransportVehicleType transportVehicleType, bool isHardDelete = false);
        TransportVehicleType GetTransportVehicleTypeById(int transportVehicleTypeId);
        IQueryable<TransportVehicleType> Get(Expression<Func<TransportVehicleType, bool>> filter = null);
        /// <summary>
        /// capacityWeightFrom and capacityWeightTo are nullable decimals giving an optional
        /// capacity weight range; showActive defaults to true and showDeleted to false.
        /// </summary>
        IPagedList<TransportVehicleType> GetAllTransportVehicleTypes(
            string vehicleTypeDescription = null,
            decimal? capacityWeightFrom = null,
            decimal? capacityWeightTo = null,
            bool showDeleted = false,
            bool showActive = true,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
        /// <summary>
        /// Box type members begin here, on the vehicle type service, with the same optional hard
        /// delete flag on removal.
        /// </summary>
        void InsertTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType);
        void UpdateTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType);
        void DeleteTransportVehicleBoxType(TransportVehicleBoxType transportVehicleBoxType, bool isHardDelete = false);
        TransportVehicleBoxType GetTransportVehicleBoxTypeById(int transportVehicleBoxTypeId);
        /// <summary>
        /// transportVehicleTypeId is optional, like the boxType name filter; showActive defaults to
        /// true.
        /// </summary>
        IPagedList<TransportVehicleBoxType> GetAllTransportVehicleBoxTypes(
            int? transportVehicleTypeId = null,
            string boxType = null,
            bool showActive = true,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
