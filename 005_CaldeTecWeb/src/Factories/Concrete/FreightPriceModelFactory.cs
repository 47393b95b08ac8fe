/*
 * Fills the drop-down lists of two freight price view models from the vehicle type, destination
 * and currency services, using localized placeholder text. The list model gets filter lists headed
 * by an "All" entry. The edit model gets choice lists headed by a "Choose" entry, plus a currency
 * list with no placeholder. Each call queries the services again and replaces the model's lists,
 * so it can run on a new model or again on a posted one.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Represents the freight price model factory
    /// </summary>
    public class FreightPriceModelFactory : IFreightPriceModelFactory
    {
        #region Fields

        /// <summary>
        /// Supplies the "Web.Common.All" and "Web.Common.Choose" placeholder texts.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ICurrencyService _currencyService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        /// <summary>
        /// Its PrimaryStoreCurrencyId picks the default currency when the edit model has none.
        /// </summary>
        private readonly CurrencySettings _currencySettings;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FreightPriceModelFactory"/> class
        /// </summary>
        /// <param name="localizationService">Localization service</param>
        /// <param name="currencyService">Currency service</param>
        /// <param name="transportDestinationService">Transport destination service</param>
        /// <param name="transportVehicleTypeService">Transport vehicle type service</param>
        /// <param name="currencySettings">Currency settings</param>
        public FreightPriceModelFactory(ILocalizationService localizationService,
            ICurrencyService currencyService,
            ITransportDestinationService transportDestinationService,
            ITransportVehicleTypeService transportVehicleTypeService,
            CurrencySettings currencySettings)

        {
            // All five dependencies are stored as given, with no null checks, so a missing service
            // fails only when a prepare method uses it.
            this._localizationService = localizationService;
            this._currencyService = currencyService;
            this._transportDestinationService = transportDestinationService;
            this._transportVehicleTypeService = transportVehicleTypeService;
            this._currencySettings = currencySettings;
        }

        #endregion Ctor

        #region Utiles

        /// <summary>
        /// Sets each list item's Selected flag from the model's current search ids, so call it
        /// after those ids are bound.
        /// </summary>
        public void PrepareFreightPriceListModel(FreightPriceListModel model)
        {
            #region Transport Vehicles

            // Each vehicle type becomes an item whose value is its Id as text and whose label is
            // its description; an item is selected only when its Id equals
            // SearchTransportVehicleTypeId.
            model.AvailableTransportVehicleTypes = _transportVehicleTypeService
                .GetAllTransportVehicleTypes
                (null, null, null, false, true)
                .Select(x => new SelectListItem
                {
                    Selected = model.SearchTransportVehicleTypeId == x.Id,
                    Text = x.VehicleTypeDescription,
                    Value = x.Id.ToString()
                }).ToList();

            //insert special item for the default display value
            model.AvailableTransportVehicleTypes.Insert
                (
                    0,
                    new SelectListItem
                    {
                        Selected = model.SearchTransportVehicleTypeId == null,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = ""
                    }
               );

            #endregion Transport Vehicles

            #region Transport Destinations

            // A destination's label puts its customer location code and " - " before the name when
            // the code has non-whitespace text. For example, code "A12" and name "Depot" give "A12
            // - Depot", while a blank code gives just "Depot".
            model.AvailableTransportDestinations = _transportDestinationService
                .GetAllTransportDestinations()
                .Select(x => new SelectListItem
                {
                    Selected = model.SearchTransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty)}{x.DestinationName}".ToString(),
                    Value = x.Id.ToString()
                }).ToList();

            //insert special item for the default display value
            model.AvailableTransportDestinations.Insert
                (
                    0,
                    new SelectListItem
                    {
                        Selected = model.SearchTransportDestinationId == null,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = ""
                    }
               );

            #endregion Transport Destinations
        }

        /// <summary>
        /// Builds the edit lists for the model's TransportVehicleTypeId, TransportDestinationId and
        /// CurrencyId.
        /// </summary>
        public void PrepareFreightPriceModel(FreightPriceModel model)
        {
            #region Transport Vehicles

            // Uses the same query arguments as the list model, so both screens offer the same
            // vehicle types.
            var transportVehicleTypes = _transportVehicleTypeService
               .GetAllTransportVehicleTypes(null, null, null, false, true);

            // The matching vehicle type is marked selected. The "Choose" entry inserted next at
            // index 0 is marked selected in every case, even when an item already matches.
            model.AvailableVehicleTypes = transportVehicleTypes
                .Select(x => new SelectListItem
                {
                    Selected = model.TransportVehicleTypeId == x.Id,
                    Text = x.VehicleTypeDescription,
                    Value = x.Id.ToString()
                }).ToList();

            //insert special item for the default display value
            model.AvailableVehicleTypes.Insert
                (
                    0,
                    new SelectListItem
                    {
                        Selected = true,
                        Text = _localizationService.GetResource("Web.Common.Choose"),
                        Value = ""
                    }
               );

            #endregion Transport Vehicles

            #region Transport Destinations

            // The destination list repeats the projection used for the filter list, so both show
            // the same labels.
            var transportDestinations = _transportDestinationService
                .GetAllTransportDestinations();

            // Marks the destination whose Id equals TransportDestinationId. The "Choose" entry
            // added at index 0 after it is selected whatever the id.
            model.AvailableTransportDestinations = transportDestinations
                .Select(x => new SelectListItem
                {
                    Selected = model.TransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty)}{x.DestinationName}".ToString(),
                    Value = x.Id.ToString()
                }).ToList();

            //insert special item for the default display value
            model.AvailableTransportDestinations.Insert
                (
                    0,
                    new SelectListItem
                    {
                        Selected = true,
                        Text = _localizationService.GetResource("Web.Common.Choose"),
                        Value = ""
                    }
               );

            #endregion Transport Destinations

            // The false argument is passed straight to the currency service, and all returned
            // currencies are listed without a placeholder.
            var currencies = _currencyService.GetAllCurrencies(false);

            // When CurrencyId is null, the currency whose Id equals PrimaryStoreCurrencyId is
            // selected; otherwise the currency matching CurrencyId is. For example, with
            // CurrencyId null and a primary id of 3, only currency 3 is selected; with CurrencyId
            // 5, currency 5 is selected.
            model.AvailableCurrencies = currencies.Select(x => new SelectListItem
            {
                Selected = (model.CurrencyId == null) ? _currencySettings.PrimaryStoreCurrencyId == x.Id : model.CurrencyId == x.Id,
                Text = x.CurrencyCode,
                Value = x.Id.ToString()
            }).ToList();
        }
        #endregion Utiles
    }
}
