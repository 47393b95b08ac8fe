/*
 * Contract for VehicleOwnership records: write methods named with a Service suffix, lookup by id,
 * a paged search by ownership type, and an IQueryable accessor for composing filters.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Vehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Vehicles
{
    public interface IVehicleOwnershipService
    {
        void InsertVehicleOwnershipService(VehicleOwnership vehicleOwnership);

        void UpdateVehicleOwnershipService(VehicleOwnership vehicleOwnership);

        void DeleteVehicleOwnershipService(VehicleOwnership vehicleOwnership, bool isHardDelete = false);

        VehicleOwnership GetVehicleOwnershipById(int vehicleOwnershipId);

        IPagedList<VehicleOwnership> GetVehicleOwnerships(
            string vehicleOwnershipType = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Returns a query over VehicleOwnership entities that has not run yet, so callers can add
        /// conditions before it executes.
        /// </summary>
        IQueryable<VehicleOwnership> GetVehicleOwnershipStatuses(Expression<Func<VehicleOwnership, bool>> filter = null);
    }
}
