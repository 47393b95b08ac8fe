/*
 * Prepares transport vehicle wage models; the single-model method also takes the
 * TransportVehicleWage entity, and the list method takes only its model.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportVehicleWageModelFactory
    {
        void PrepareTransportVehicleWageListModel(TransportVehicleWageListModel model);
        void PrepareTransportVehicleWageModel(TransportVehicleWageModel model, TransportVehicleWage transportVehicleWage);
    }
}
