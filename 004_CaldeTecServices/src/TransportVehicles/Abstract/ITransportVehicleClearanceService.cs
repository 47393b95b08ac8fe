/*
 * Declares the contract for vehicle clearances: CRUD with an optional hard delete, lookups by id
 * and by id array, and a wide filtered paged search. Further operations approve a clearance,
 * re-run one by id for an optional user, list the vehicle ids in a clearance, and calculate one
 * vehicle's clearance as a string.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleClearanceService
    {
        void InsertTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance);
        void UpdateTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance);
        void DeleteTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance, bool isHardDelete = false);
        TransportVehicleClearance GetById(int clearanceId);
        IList<TransportVehicleClearance> GetByIds(int[] clearanceIds);
        /// <summary>
        /// The date filters are a single clearance date, a from/to range and an approved date.
        /// showCalculated and showApproved are nullable bools, unlike showDeleted. searchRegionId
        /// follows the paging arguments, so callers setting it alone pass it by name.
        /// </summary>
        IPagedList<TransportVehicleClearance> GetAllTransportVehicleClearances(
            int? companyId = null,
            int? vehicleId = null,
            int? transportDestinationId = null,
            DateTime? transportVehicleClearanceDate = null,
            DateTime? clearanceFromDate = null,
            DateTime? clearanceToDate = null,
            DateTime? approvedDate = null,
            bool showDeleted = false,
            bool? showCalculated = null,
            bool? showApproved = null,
            int pageIndex = 0, int pageSize = int.MaxValue,
            int? searchRegionId = null);
        void Approve(TransportVehicleClearance item);
        /// <summary>
        /// userId is nullable, so a re-run can be requested without giving a user.
        /// </summary>
        void ReRun(int transportVehicleClearanceId, int? userId);
        int[] GetVehicles(int vehicleClearanceId);
        /// <summary>
        /// Needs both the clearance id and a vehicle id, such as one returned by GetVehicles, and
        /// returns a string.
        /// </summary>
        string CalculateVehicleClearance(int vehicleClearanceId, int vehicleId);
    }
}
