/*
 * Declares the service contract for transport vehicle categories. It covers single-entity insert,
 * update and delete, lookup by integer id, and two filtered paged queries: one over categories and
 * one over the VehicleCategoryPallets rows tied to a category.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleCategoryService
    {
        void InsertTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory);
        void UpdateTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory);
        void DeleteTransportVehicleCategory(TransportVehicleCategory transportVehicleCategory);
        TransportVehicleCategory GetTransportVehicleCategoryById(int transportVehicleCategoryId);
        /// <summary>
        /// All criteria are optional, so callers name only the ones they need; with no arguments
        /// the call asks for page 0 with a page size of int.MaxValue, and showDeleted is false.
        /// </summary>
        IPagedList<TransportVehicleCategory> GetAllTranportVehicleCategories(
            int? classId = null,
            string categoryDescription = null,
            string categoryCode = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
        IPagedList<VehicleCategoryPallets> GetAllVehicleCategoryPallets(
            int? categoryId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
