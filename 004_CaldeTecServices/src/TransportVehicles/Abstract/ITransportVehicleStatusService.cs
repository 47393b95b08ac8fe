/*
 * Declares the contract for vehicle statuses: insert, update, delete with an optional hard delete,
 * lookup by id, and a paged search.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleStatusService
    {
        void InsertTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus);
        void UpdateTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus);
        void DeleteTransportVehicleStatus(TransportVehicleStatus transportVehicleStatus, bool isHardDelete = false);
        TransportVehicleStatus GetTransportVehicleStatusById(int transportVehicleStatusId);
        /// <summary>
        /// isWorking is a nullable bool, so callers can give true, false or leave it out, alongside
        /// the status name and showDeleted.
        /// </summary>
        IPagedList<TransportVehicleStatus> GetTransportVehicleStatuses(
            bool showDeleted = false,
            bool? isWorking = null,
            string transportVehicleStatusName = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
