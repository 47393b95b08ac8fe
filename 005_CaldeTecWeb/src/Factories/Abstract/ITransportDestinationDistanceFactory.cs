/*
 * Prepares transport destination distance list and single models; both methods take only their
 * model and return void.
 */
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportDestinationDistanceFactory
    {
        void PrepareTransportDestinationDistanceListModel(TransportDestinationDistanceListModel model);
        void PrepareTransportDestinationDistanceModel(TransportDestinationDistanceModel model);
    }
}
