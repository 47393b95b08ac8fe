/*
 * Prepares transport request bidding models; the single-model method takes the request entity and
 * an isListing flag that defaults to false.
 */
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Models.TransportRequestBiddings;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportRequestBiddingModelFactory
    {
        void PrepareTransportRequestBiddingModel(TransportRequestBiddingModel model, TransportRequest transportRequest, bool isListing = false);
        void PrepareTransportRequestBiddingListModel(TransportRequestBiddingListModel model);
    }
}
