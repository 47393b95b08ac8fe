/*
 * Prepares transport destination list, single, price, price list and city price list models
 * through void methods.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportDestinationModelFactory
    {
        void PrepareTransportDestinationListModel(TransportDestinationListModel model);
        /// <summary>
        /// The destination entity is optional and defaults to null, so callers can prepare the
        /// model without one.
        /// </summary>
        void PrepareTransportDestinationModel(TransportDestinationModel model, TransportDestination transportDestination = null);
        void PrepareTransportDestinationPriceListModel(TransportDestinationPriceListModel model);
        void PrepareTransportDestinationPriceModel(TransportDestinationPriceModel model);
        void PrepareTransportDestinationCityPriceListModel(TransportDestinationCityPriceListModel model);
    }
}
