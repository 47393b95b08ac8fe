/*
 * Prepares transport vehicle clearance list and single models; both methods take only the model
 * and return void.
 */
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportVehicleClearanceModelFactory
    {
        void PrepareTransportVehicleClearanceListModel(TransportVehicleClearanceListModel model);
        void PrepareTransportVehicleClearanceModel(TransportVehicleClearanceModel model);
    }
}
