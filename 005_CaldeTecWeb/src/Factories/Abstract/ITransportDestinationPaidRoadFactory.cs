/*
 * Prepares paid road list and single models for transport destinations; both methods take only the
 * model and return void.
 */
using CaldeTec.Web.Models.TransportDestinationPaidRoads;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportDestinationPaidRoadFactory
    {
        void PrepareTransportDestinationPaidRoadListModel(TransportDestinationPaidRoadListModel model);
        void PrepareTransportDestinationPaidRoadModel(TransportDestinationPaidRoadModel model);
    }
}
