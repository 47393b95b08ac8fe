/*
 * Declares the contract for daily out-of-service records of transport vehicles: insert, update,
 * delete, lookup by id, and a paged search by vehicle, status, date range, user and warehouse.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleDailyOutOfOrderService
    {
        void InsertTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService);
        void UpdateTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService);
        void DeleteTransportVehicleDailyOutOfService(TransportVehicleDailyOutOfService transportVehicleDailyOutOfService);
        TransportVehicleDailyOutOfService GetTransportVehicleDailyOutOfServiceById(int id);
        /// <summary>
        /// nonWorkingDateFrom and nonWorkingDateTo give an optional date range. warehouseId comes
        /// after the paging arguments, so a caller that sets it without paging passes it by name.
        /// </summary>
        IPagedList<TransportVehicleDailyOutOfService> GetTransportVehicleDailyOutOfServices(
            int? transportVehicleId = null,
            int? transportVehicleStatusId = null,
            DateTime? nonWorkingDateFrom = null,
            DateTime? nonWorkingDateTo = null,
            int? userId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            int? warehouseId = null);

    }
}
