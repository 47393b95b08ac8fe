/*
 * Declares the contract for vehicle license owners: insert, update, delete, lookup by id, and a
 * paged search by name, connected-company flag and company.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleLicenseOwnerService
    {
        void InsertTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner);
        void UpdateTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner);
        void DeleteTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner);
        TransportVehicleLicenseOwner GetTransportVehicleLicenseOwnerById(int transportVehicleLicenseOwnerId);
        /// <summary>
        /// isConnectedCompany is a nullable bool, so callers can give true, false or no value, in
        /// combination with companyId and the name filter.
        /// </summary>
        IPagedList<TransportVehicleLicenseOwner> GetTransportVehicleLicenseOwners(
            string licenseOwnerName = null,
            bool? isConnectedCompany = null,
            int? companyId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
