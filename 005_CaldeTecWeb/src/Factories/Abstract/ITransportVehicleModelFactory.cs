/*
 * Prepares transport vehicle list and single models, return load plan list and single models, and
 * daily out-of-service list and single models.
 */
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportVehicleModelFactory
    {
        void PrepareTransportVehicleListModel(TransportVehicleListModel model);
        void PrepareTransportVehicleModel(TransportVehicleModel model);
        void PrepareTransportVehicleReturnLoadPlanListModel(TransportVehicleReturnLoadPlanListModel model);
        /// <summary>
        /// isListing defaults to false; the return load plan model is the only one here that has
        /// such a flag.
        /// </summary>
        void PrepareTransportVehicleReturnLoadPlanModel(TransportVehicleReturnLoadPlanModel model, bool isListing = false);
        void PrepareTransportVehicleDailyOutOfServiceListModel(TransportVehicleDailyOutOfServiceListModel model);
        void PrepareTransportVehicleDailyOutOfServiceModel(TransportVehicleDailyOutOfServiceModel model);
    }
}
