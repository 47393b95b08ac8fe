/*
 * Declares the contract for transport vehicle wages. Insert, update and delete are named with
 * TransportWageInfo, with an optional hard delete, alongside get by id and a paged search.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleWageService
    {
        void InsertTransportWageInfo(TransportVehicleWage transportVehicleWage);
        void UpdateTransportWageInfo(TransportVehicleWage transportVehicleWage);
        void DeleteTransportWageInfo(TransportVehicleWage transportVehicleWage, bool isHardDelete = false);
        TransportVehicleWage GetTransportVehicleWageById(int transportVehicleWageId);
        /// <summary>
        /// minWage and maxWage are nullable decimals giving an optional wage range. plateNumber
        /// comes after the paging arguments, so a caller setting it alone passes it by name.
        /// </summary>
        IPagedList<TransportVehicleWage> GetAllTransportVehicleWages(
            int? transportVehicleTypeId = null,
            int? regionId = null,
            int? categoryId = null,
            int? transportVehicleId = null,
            bool showDeleted = false,
            decimal? minWage = null,
            decimal? maxWage = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            string plateNumber = null);
    }
}
