/*
 * Fills the transport destination and fuel provider dropdowns of the fuel unit price list and edit
 * screens. Both public methods fetch every destination and every fuel provider through two private
 * helpers. Each item is mapped to a SelectListItem whose Value is its id as a string and whose
 * Selected flag marks the model's current choice. A localized "Web.Common.Choose" placeholder with
 * an empty Value is then inserted at the top. Destinations are not filtered here, unlike the
 * loading-only lists of the customer fuel price factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Factories.Concrete
{
    public class FuelUnitPriceModelFactory : IFuelUnitPriceModelFactory
    {
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IFuelProviderService _fuelProviderService;

        public FuelUnitPriceModelFactory(
            ILocalizationService localizationService,
            ITransportDestinationService transportDestinationService,
            IFuelProviderService fuelProviderService)
        {
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _fuelProviderService = fuelProviderService;
        }

        /// <summary>
        /// Replaces both lists on the list model. Set TransportDestinationId and FuelProviderId
        /// first so the current filter shows as selected.
        /// </summary>
        public void PrepareFuelUnitPriceListModel(FuelUnitPriceListModel model)
        {
            var availableWarehouses = GetAvailableWarehouses();
            model.AvailableTransportDestinations = availableWarehouses.Select(x =>
                new SelectListItem
                {
                    Selected = model.TransportDestinationId == x.Id,
                    Text = x.DestinationName,
                    Value = x.Id.ToString()
                }).ToList();

            // The placeholder leaves Selected at its default of false. So when no id matches, no
            // entry is flagged, and an HTML select shows its first option, which is this
            // placeholder.
            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });


            var availableFuelProviders = GetAvailableFuelProviders();
            model.AvailableFuelProviders = availableFuelProviders.Select(x =>
                new SelectListItem
                {
                    Selected = model.FuelProviderId.HasValue && model.FuelProviderId.Value == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableFuelProviders.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }

        public void PrepareFuelUnitPriceModel(FuelUnitPriceModel model)
        {
            var availableWarehouses = GetAvailableWarehouses();

            model.AvailableTransportDestinations = availableWarehouses.Select(x =>
                new SelectListItem
                {
                    Selected = model.TransportDestinationId == x.Id,
                    Text = x.DestinationName,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });


            var availableFuelProviders = GetAvailableFuelProviders();

            model.AvailableFuelProviders = availableFuelProviders.Select(x =>
                new SelectListItem
                {
                    Selected = model.FuelProviderId == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableFuelProviders.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Returns every transport destination, unfiltered, copied into a list. Each prepare call
        /// queries the service again.
        /// </summary>
        private IList<TransportDestination> GetAvailableWarehouses()
        {
            var destinations = _transportDestinationService.GetAllTransportDestinations();
            return destinations.ToList();
        }

        /// <summary>
        /// Copies whatever the fuel provider service's Get returns into a list. Nothing is cached
        /// between calls.
        /// </summary>
        private IList<FuelProvider> GetAvailableFuelProviders()
        {
            var fuelProviders = _fuelProviderService.Get();

            return fuelProviders.ToList();
        }
    }
}
