/*
 * Declares the contract for return load plans of transport vehicles: insert, update, delete,
 * lookup by id, and one paged search over company, vehicle, orders, destination and availability
 * time.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleReturnLoadPlanService
    {
        void InsertTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan);
        void UpdateTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan);
        void DeleteTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan);
        TransportVehicleReturnLoadPlan GetTransportVehicleReturnLoadPlanById(int transportVehicleReturnLoadPlanId);
        /// <summary>
        /// Two order ids separate the current transport order from the return one.
        /// availabilityDateTimeFrom and availabilityDateTimeTo bound a time range, and
        /// returnLoadAssigned is a nullable bool.
        /// </summary>
        IPagedList<TransportVehicleReturnLoadPlan> GetAllTransportVehicleReturnLoadPlans(
            int? companyId = null,
            int? transportVehicleId = null,
            int? transportOrderVehicleId = null,
            int? currentTransportOrderId = null,
            int? returnTransportOrderId = null,
            DateTime? availabilityDateTimeFrom = null,
            DateTime? availabilityDateTimeTo = null,
            int? returnTransportDestinationId = null,
            bool? returnLoadAssigned = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
