/*
 * Fills the trailer search-filter model and the trailer edit-form model with dropdown option lists
 * built from the injected services. Every list follows the same pattern: entities are mapped to
 * SelectListItem with the Id as value and a display name as text, the item matching the model's
 * current id is marked selected, and a placeholder with an empty value is inserted at index 0. The
 * placeholder is selected only when that id is null. The filter model's placeholders read "All",
 * while the edit model's read "Choose". The current user from the work context narrows the
 * filter's destination list, and the edit form's brand-model list depends on the BrandId already
 * set on the model.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Trailers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    public class TrailerModelFactory : ITrailerModelFactory
    {
        private readonly ICompanyService _companyService;
        private readonly IVehicleService _vehicleService;
        private readonly ITrailerTypeService _trailerTypeService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IVehicleOwnershipService _vehicleOwnershipService;
        private readonly ILocalizationService _localizationService;
        private readonly ICurrencyService _currencyService;
        private readonly ITransportDestinationTypeService _transportDestinationTypeService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleLicenseOwnerService _transportVehicleLicenseOwnerService;
        /// <summary>
        /// Supplies the current user; its manager roles and authorized destinations decide which
        /// destinations the search filter offers.
        /// </summary>
        private readonly IWorkContext _workContext;

        public TrailerModelFactory(ICompanyService companyService, IVehicleService vehicleService, 
            ITrailerTypeService trailerTypeService, ITransportDestinationService transportDestinationService,
            IVehicleOwnershipService vehicleOwnershipService,
            ILocalizationService localizationService, ICurrencyService currencyService,
            ITransportDestinationTypeService transportDestinationTypeService,
            ITransportVehicleService transportVehicleService, ITransportVehicleLicenseOwnerService transportVehicleLicenseOwnerService,
            IWorkContext workContext)
        {
            _companyService = companyService;
            _vehicleService = vehicleService;
            _trailerTypeService = trailerTypeService;
            _transportDestinationService = transportDestinationService;
            _vehicleOwnershipService = vehicleOwnershipService;
            _localizationService = localizationService;
            _currencyService = currencyService;
            _transportDestinationTypeService = transportDestinationTypeService;
            _transportVehicleService = transportVehicleService;
            _transportVehicleLicenseOwnerService = transportVehicleLicenseOwnerService;
            _workContext = workContext;
        }
        /// <summary>
        /// Mutates the given model in place and builds five filter lists. It reads the Search*Id
        /// values, so it must run after those are bound; otherwise every list falls back to its
        /// "All" item.
        /// </summary>
        public void PrepareTrailerListModel(TrailerListModel model)
        {
            #region Ara listeler

            #region Araç Sahibi Firma
            // Only approved companies are offered. With SearchOwnerCompanyId = 5, company 5 is
            // selected. If the id is set but 5 is not among the approved companies, nothing is
            // selected, because the placeholder below selects only on null.
            model.AvailableOwnerCompanies = _companyService.GetAllCompanies(companyStatus: CompanyStatus.Approved).Select(x => new SelectListItem
            {
                Selected = model.SearchOwnerCompanyId == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            // Inserted after the list is built so it lands at index 0. Its empty Value posts back
            // as no value, which leaves the nullable search id null and means "no filter".
            model.AvailableOwnerCompanies.Insert(0, new SelectListItem
            {
                Selected = !model.SearchOwnerCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            #endregion

            #region Marka

            // Same pattern for brands: the brand whose Id equals SearchBrandId is selected, and a
            // null SearchBrandId leaves this list's "All" placeholder selected.
            model.AvailableBrands = _vehicleService.GetAllVehicleBrands().Select(x => new SelectListItem
            {
                Selected = model.SearchBrandId == x.Id,
                Text = x.BrandName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableBrands.Insert(0, new SelectListItem
            {
                Selected = !model.SearchBrandId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            #endregion

            #region Dorse tipi

            // Lists every trailer type as a filter option. Nothing here restricts by company or
            // user, unlike the destination list below.
            model.AvailableTrailerTypes = _trailerTypeService.GetTrailerTypes().Select(x => new SelectListItem
            {
                Selected = model.SearchTrailerTypeId == x.Id,
                Text = x.TrailerTypeName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTrailerTypes.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTrailerTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            #endregion

            #region Varış noktası

            // Warehouse managers and region managers see only the destinations assigned to them,
            // while every other user sees all destinations. The cast gives both branches of the
            // conditional a common IList type.
            var authorizedTransportDestinations = _workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager() ?
                (IList<TransportDestination>)_workContext.CurrentUser.AuthorizedTransportDestinations.ToList() :
                _transportDestinationService.GetAllTransportDestinations();

            // Destination text here is the bare name. The edit form builds a richer label that
            // includes code, town and city.
            model.AvailableTransportDestinations = authorizedTransportDestinations.Select(x => new SelectListItem
            {
                Selected = model.SearchTransportDestinationId == x.Id,
                Text = x.DestinationName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            #endregion

            #region Dorse sahipliği
            // Ownership types are shown by their VehicleOwnershipType text and matched against
            // SearchVehicleOwnershipId.
            model.AvailableVehicleOwnerships = _vehicleOwnershipService.GetVehicleOwnerships().Select(x => new SelectListItem
            {
                Selected = model.SearchVehicleOwnershipId == x.Id,
                Text = x.VehicleOwnershipType,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableVehicleOwnerships.Insert(0, new SelectListItem
            {
                Selected = !model.SearchVehicleOwnershipId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
            #endregion
            #endregion
        }

        /// <summary>
        /// Builds the edit-form lists using "Choose" placeholders. It reads the model's currently
        /// bound ids, so an existing trailer's values come out preselected.
        /// </summary>
        public void PrepareTrailerModel(TrailerModel model)
        { 
            #region Ara listeler

            #region Araç sahibi şirket
            // Only approved companies can be picked as owner, which is the same filter the search
            // list applies.
            var ownerCompanies = _companyService.GetAllCompanies(companyStatus: CompanyStatus.Approved);

            model.AvailableOwnerCompanies = ownerCompanies.Select(x => new SelectListItem
            {
                Selected = model.OwnerCompanyId == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableOwnerCompanies.Insert(0, new SelectListItem
            {
                Selected = !model.OwnerCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
            #endregion

            #region Araç markaları

            var brands = _vehicleService.GetAllVehicleBrands();

            model.AvailableBrands = brands.Select(x => new SelectListItem
            {
                Selected = model.BrandId == x.Id,
                Text = x.BrandName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableBrands.Insert(0, new SelectListItem
            {
                Selected = !model.BrandId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // Brand models are loaded only for the chosen brand, so the brand must be set before
            // this call to get a populated list.
            if (model.BrandId.HasValue)
            {
                // For BrandId = 3, only models of brand 3 are listed, and VehicleModelId picks
                // among them.
                var vehicleModels = _vehicleService.GetAllVehicleBrandModels(vehicleBrandId: model.BrandId.Value);

                model.AvailableVehicleBrandModels = vehicleModels.Select(x => new SelectListItem
                {
                    Selected = model.VehicleModelId == x.Id,
                    Text = x.ModelName,
                    Value = x.Id.ToString()
                }).ToList();


                // This placeholder lets a brand be chosen without a model yet; it is selected when
                // VehicleModelId is null.
                model.AvailableVehicleBrandModels.Insert(0, new SelectListItem
                {
                    Selected = !model.VehicleModelId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });
            }
            else
            {
                // Without a brand, only a hint item telling the user to choose a brand first is
                // added. This branch inserts into the existing AvailableVehicleBrandModels, so
                // that list must already be non-null on the model.
                model.AvailableVehicleBrandModels.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.VehicleBrand"),
                    Value = string.Empty
                });
            }

            #endregion

            #region Dorse tipi
            // All trailer types are offered, matched against TrailerTypeId.
            var trailerTypes = _trailerTypeService.GetTrailerTypes();

            model.AvailableTrailerTypes = trailerTypes.Select(x => new SelectListItem
            {
                Selected = model.TrailerTypeId == x.Id,
                Text = x.TrailerTypeName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTrailerTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TrailerTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
            #endregion

            #region Destination nokta

            // Takes the first destination type flagged as a warehouse. If none exists, the
            // null-conditional passes null as the type id instead of throwing.
            var warehouseDestinationType = _transportDestinationTypeService.GetTransportDestinationTypes
                (isWarehouse: true).FirstOrDefault();

            // Unlike the search filter, this list ignores the current user's authorized
            // destinations and is restricted only by the warehouse type.
            var destinations = _transportDestinationService.GetAllTransportDestinations(
                transportDestinationTypeId: warehouseDestinationType?.Id);

            // The label prefixes the customer location code when one is present. Code "A12", name
            // "Depot", town "T", city "C" gives "A12 - Depot (T / C)"; a blank code gives "Depot
            // (T / C)". Town and City are dereferenced, so each destination needs both loaded.
            model.AvailableTransportDestinations = destinations.Select(x => new SelectListItem
            {
                Selected = model.TransportDestinationId == x.Id,
                Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty)}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = !model.TransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            #endregion

            #region Ruhsat sahibi
            var transportVehicleLicenseOwners = _transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners();

            // License owners are matched against TrailerLicenseOwnershipId, while the list itself
            // lives under the AvailableTransportVehicleLicenseOwnerships name.
            model.AvailableTransportVehicleLicenseOwnerships = transportVehicleLicenseOwners.Select(x => new SelectListItem
            {
                Selected = model.TrailerLicenseOwnershipId == x.Id,
                Text = x.LicenseOwnerName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTransportVehicleLicenseOwnerships.Insert(0, new SelectListItem
            {
                Selected = !model.TrailerLicenseOwnershipId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            #endregion

            #region Araç sahipliği

            // The same ownership source as the search filter, here bound to the trailer's
            // VehicleOwnershipId.
            var vehicleOwnerships = _vehicleOwnershipService.GetVehicleOwnerships();

            model.AvailableVehicleOwnerships = vehicleOwnerships.Select(x => new SelectListItem
            {
                Selected = model.VehicleOwnershipId == x.Id,
                Text = x.VehicleOwnershipType,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableVehicleOwnerships.Insert(0, new SelectListItem
            {
                Selected = !model.VehicleOwnershipId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
            #endregion

            #region Para biriki

            // Hidden currencies are excluded, and the currency code is the visible text. A trailer
            // whose stored currency is hidden therefore has no matching item.
            var currencies = _currencyService.GetAllCurrencies(showHidden: false);

            model.AvailableCurrencies = currencies.Select(x => new SelectListItem
            {
                Selected = model.VehicleValueCurrencyId == x.Id,
                Text = x.CurrencyCode,
                Value = x.Id.ToString()
            }).ToList();

            // An unset VehicleValueCurrencyId leaves this "Choose" item selected.
            model.AvailableCurrencies.Insert(0, new SelectListItem
            {
                Selected = !model.VehicleValueCurrencyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
            #endregion
            #endregion
        }
    }
}
