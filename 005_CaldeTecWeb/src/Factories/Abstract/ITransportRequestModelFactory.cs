/*
 * Prepares transport request models for lists, details, list rows, destinations, destination
 * materials, watch lists and files, and handles a request's invitee companies.
 */
using System.Collections.Generic;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ITransportRequestModelFactory
    {
        void PrepareTransportRequestListModel(TransportRequestListModel model);
        void PrepareTransportRequestModel(TransportRequestModel model, TransportRequest transportRequest);
        /// <summary>
        /// Also takes the loading and unloading type ids as plain ints.
        /// </summary>
        void PrepareTransportRequestModelForList(TransportRequestModel model, TransportRequest transportRequest, int loadingTypeId, int unloadingTypeId);
        /// <summary>
        /// Shares its name with the next overload: this one works on a model and returns void,
        /// while the other returns the invitee companies for a request id.
        /// </summary>
        void GetTransportRequestInvitees(TransportRequestModel model);
        IList<Company> GetTransportRequestInvitees(int transportRequestId);
        void PrepareTransportRequestDestinationModel(TransportRequestDestinationModel model);
        void PrepareTransportRequestDestinationMaterialModel(TransportRequestDestinationMaterialModel model,
            TransportRequestDestinationMaterial transportRequestDestinationMaterial, bool isListing = false);
        void PrepareTransportRequestWatchListModel(TransportRequestWatchListModel model);
        void PrepareTransportRequestFileModel(TransportRequestFileModel model);
        /// <summary>
        /// Takes a request and an array of company ids, and returns an int.
        /// </summary>
        int InsertTransportRequestInviteesHelper(TransportRequest transportRequest, int[] companyIds);
        /// <summary>
        /// The parameter order is entity first and model second, which is the reverse of the other
        /// prepare methods here.
        /// </summary>
        void PrepareTransportRequestMaterialListModel(TransportRequestDestinationMaterial destinationMaterial,
            TransportRequestDestinationMaterialModel destinationMaterialModel);
    }
}
