/*
 * Contract for vehicle brands and their models. Each has writes with optional hard delete, lookup
 * by id and paged listing. Models can be listed either within one brand or across all brands.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Services.Vehicles
{
    public interface IVehicleService
    {
        #region Vehicle Brands
        void InsertVehicleBrand(VehicleBrand vehicleBrand);

        void UpdateVehicleBrand(VehicleBrand vehicleBrand);

        void DeleteVehicleBrand(VehicleBrand vehicleBrand, bool isHardDelete = false);

        VehicleBrand GetVehicleBrandById(int vehicleBrandId);

        IPagedList<VehicleBrand> GetAllVehicleBrands(string brandName = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion

        #region Vehicle Brand Models

        void InsertVehicleBrandModel(VehicleBrandModel vehicleBrandModel);

        void UpdateVehicleBrandModel(VehicleBrandModel vehicleBrandModel);

        void DeleteVehicleBrandModel(VehicleBrandModel vehicleBrandModel, bool isHardDelete = false);

        VehicleBrandModel GetVehicleBrandModelById(int vehicleBrandModelId);

        /// <summary>
        /// Takes a required vehicleBrandId ahead of the same optional filters as the overload
        /// without it. Both capacity bounds are nullable ints, so either end of the range can be
        /// omitted.
        /// </summary>
        IPagedList<VehicleBrandModel> GetAllVehicleBrandModels(int vehicleBrandId, string modelName = null, int? maxLoadingCapacityFrom = null,
            int? maxLoadingCapacityTo = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

        #endregion

        /// <summary>
        /// Same filters without a brand id. It sits outside the Vehicle Brand Models region but
        /// belongs with the overload above.
        /// </summary>
        IPagedList<VehicleBrandModel> GetAllVehicleBrandModels(string modelName = null, int? maxLoadingCapacityFrom = null,
            int? maxLoadingCapacityTo = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
