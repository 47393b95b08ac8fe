/*
 * Builds the dropdown option lists for the paid-road list and edit screens from transport
 * destinations. Each public prepare method loads all destinations once from the destination
 * service and then filters that one list twice: loading destinations feed the "from" (warehouse)
 * list and unloading destinations feed the "to" (store) list. Each list then gets a localized
 * placeholder item with value "0" inserted at the front. A destination flagged as both loading and
 * unloading appears in both lists.
 */
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportDestinationPaidRoads;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    public class TransportDestinationPaidRoadFactory: ITransportDestinationPaidRoadFactory
    {
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        public TransportDestinationPaidRoadFactory(ITransportDestinationService transportDestinationService,
             ILocalizationService localizationService)
        {
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
        }
        public void PrepareTransportDestinationPaidRoadListModel(TransportDestinationPaidRoadListModel model)
        {
            var allTransportDestinations = GetAllTransportDestinations();
            // Passing 0 as the id means no destination is pre-selected unless one has Id 0.
            var loadingDestinations = GetWarehouseList(0, allTransportDestinations);
            var unloadingDestinations = GetStoreList(0, allTransportDestinations);

            //From Transport Destinations
            model.AvailableFromTransportDestinations = loadingDestinations;
            // Inserting at index 0 puts the placeholder first, and its value "0" is the value
            // posted when no destination is chosen.
            model.AvailableFromTransportDestinations.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "0" });
            //To Transport Destinations
            model.AvailableToTransportDestinastions = unloadingDestinations;
            model.AvailableToTransportDestinastions.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "0" });
        }

        public void PrepareTransportDestinationPaidRoadModel(TransportDestinationPaidRoadModel model)
        {
            var allTransportDestinations = GetAllTransportDestinations();

            // model.Id is compared with each destination's Id to set Selected; for example, Id 5
            // marks the destination with Id 5 here and, through the next call, in the store list
            // too.
            model.AvailableTransportDestinationsForLoadingDestinations = GetWarehouseList(model.Id, allTransportDestinations);
            model.AvailableTransportDestinationsForLoadingDestinations
                 .Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "0", Selected = true });

            model.AvailableTransportDestinationsForStores = GetStoreList(model.Id, allTransportDestinations);
            model.AvailableTransportDestinationsForStores
                 .Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "0", Selected = true });

        }

        private IList<Core.Domain.TransportDestinations.TransportDestination> GetAllTransportDestinations()
        {
            // ToList runs the service query once, so both filters read the same in-memory list
            // instead of querying twice.
            return _transportDestinationService.GetAllTransportDestinations().ToList();
        }

        /// <summary>
        /// Keeps only destinations with IsLoadingDestination and maps each to its name as text and
        /// its Id as value, in source order. Empty input gives an empty list, which still gets the
        /// placeholder from the caller.
        /// </summary>
        private IList<SelectListItem> GetWarehouseList(int modelId, IList<Core.Domain.TransportDestinations.TransportDestination> transportDestinations)
        {
            return transportDestinations
                 .Where(x => x.IsLoadingDestination)
                 .Select(x => new SelectListItem
                 {
                     Text = x.DestinationName,
                     Value = x.Id.ToString(),
                     Selected = x.Id == modelId
                 })
                 .ToList();
        }

        /// <summary>
        /// Works like GetWarehouseList but keeps only destinations with IsUnloadingDestination.
        /// </summary>
        private IList<SelectListItem> GetStoreList(int modelId, IList<Core.Domain.TransportDestinations.TransportDestination> transportDestinations)
        {
            return transportDestinations
                 .Where(x => x.IsUnloadingDestination)
                 .Select(x => new SelectListItem
                 {
                     Text = x.DestinationName,
                     Value = x.Id.ToString(),
                     Selected = x.Id == modelId
                 })
                 .ToList();
        }
    }
}
