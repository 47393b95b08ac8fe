/*
 * Builds the drop-down option lists for a customer rate card search page and a customer rate card
 * edit form, using lookup data from injected services. Each list is filled from one service call,
 * entries whose id matches the model's current or search id are flagged Selected, and a
 * placeholder entry with an empty value is then inserted at index 0. Country, city and town form a
 * chain: the first selected country item decides which cities are fetched, and the first selected
 * city item decides which towns are fetched, so these three lists must be built in that order. The
 * edit-form method also fills material and currency lists and validity dates, taking the dates
 * from the rate card when one is passed.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Materials;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Customers;
using System;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Represents the country, city, town, customer rate card model factory
    /// </summary>
    public class CustomerRateCardModelFactory : ICustomerRateCardModelFactory
    {
        private readonly ICountryService _countryService;
        private readonly ICurrencyService _currencyService;
        private readonly ICityTownService _cityTownService;
        private readonly ICompanyService _companyService;
        private readonly ICustomerRateCardService _customerRateCardService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ILocalizationService _localizationService;
        private readonly ICustomerService _customerService;
        private readonly IWorkContext _workContext;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportDestinationParentService _transportDestinationParentService;
        private readonly IMaterialService _materialService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        /// <summary>
        /// Supplies PrimaryStoreCurrencyId, which picks the default currency on the edit form when
        /// the model has no currency yet.
        /// </summary>
        private readonly CurrencySettings _currencySettings;

        /// <summary>
        /// Keeps each injected service in a readonly field for the two prepare methods; no data is
        /// loaded here, so every lookup happens on each prepare call.
        /// </summary>
        public CustomerRateCardModelFactory(ICountryService countryService,
            ICurrencyService currencyService,
             ICityTownService cityTownService,
            ICompanyService companyService,
            ICustomerRateCardService customerRateCardService,
            ILocalizationService localizationService,
            ITransportDestinationService transportDestinationService,
            ICustomerService customerService,
            IWorkContext workContext,
            ITransferTypeService transferTypeService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            CurrencySettings currencySettings,
            ITransportDestinationParentService transportDestinationParentService,
            IMaterialService materialService,
            IMaterialProductGroupService materialProductGroupService)
        {
            _countryService = countryService;
            _currencyService = currencyService;
            _cityTownService = cityTownService;
            _companyService = companyService;
            _customerRateCardService = customerRateCardService;
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _customerService = customerService;
            _workContext = workContext;
            _transferTypeService = transferTypeService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportDestinationParentService = transportDestinationParentService;
            _currencySettings = currencySettings;
            _materialService = materialService;
            _materialProductGroupService = materialProductGroupService;
        }

        /// <summary>
        /// Prepare customer rate card list model
        /// </summary>
        /// <param name="model">Customer rate card list model</param>
        public void PrepareCustomerRateCardListModel(CustomerRateCardListModel model)
        {
            // The countries are materialized once so the same list can build the country options
            // here and rebuild them again after the town step without a second service call.
            var availableCountries = _countryService.GetAllCountries().ToList();
            // When no country search id is set, an entry is selected by the country's own
            // PreSelected flag; otherwise only the entry whose id equals the search id is
            // selected. Example: SearchCountryId null and country 5 marked PreSelected gives item
            // "5" selected.
            model.AvailableCountries = availableCountries.Select(x => new SelectListItem
            {
                Selected = model.SearchCountryId == null ? x.PreSelected : model.SearchCountryId.Value == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            //Cities
            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            // FirstOrDefault gives null when no country entry is flagged, such as no search id and
            // no pre-selected country, and the blank check keeps Convert.ToInt32 from getting an
            // empty value; either case falls to the else branch.
            if (selectedCountry != null && !string.IsNullOrWhiteSpace(selectedCountry.Value))
            {
                // The selected item's Value string holds the country id, so it is turned back into
                // an int to fetch that country's cities.
                var availableCities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value));
                model.AvailableCities = availableCities.Select(x => new SelectListItem
                {
                    Selected = (model.SearchCityId == null) ? false : ((model.SearchCityId.Value == x.Id) ? true : false),
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
                // The placeholder goes in at index 0 ahead of the cities and is flagged only when
                // there is no city search id, so the town step below sees either a real city or
                // this empty-valued entry as the first selected item.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = model.SearchCityId == null ? true : false,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }
            else
            {
                // With no usable country, no cities are fetched and the model's existing
                // AvailableCities list only gets a prompt to choose a country; the model must
                // already hold a list here.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            //Towns
            var selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);
            // The placeholder's empty Value fails this check, so towns load only for a real city.
            // Example: SearchCityId null selects the placeholder, its Value is "", and the else
            // branch runs. A city search id that matches none of the fetched cities leaves nothing
            // flagged, which also takes the else branch.
            if (selectedCity != null && !string.IsNullOrWhiteSpace(selectedCity.Value))
            {
                // The selected city's Value is turned back into its int id to fetch only that
                // city's towns.
                var availableTowns = _cityTownService.GetAllTowns(Convert.ToInt32(selectedCity.Value));
                model.AvailableTowns = availableTowns.Select(x => new SelectListItem
                {
                    Selected = (model.SearchTownId == null) ? false : ((model.SearchTownId.Value == x.Id) ? true : false),
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
                // The town placeholder is flagged only when no town search id was given, as with
                // the city list.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = model.SearchTownId == null ? true : false,
                    Text = _localizationService.GetResource("Web.Common.Choose.Town"),
                    Value = ""
                });
            }
            else
            {
                // Without a selected city, the model's existing town list only gets the
                // choose-town prompt.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Town"),
                    Value = ""
                });
            }

            //Countries
            model.AvailableCountries = availableCountries.Select(x => new SelectListItem
            {
                Selected = model.SearchCountryId == null ? x.PreSelected : model.SearchCountryId.Value == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            //Transport vehicle types
            var availableTransportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: true).ToList();
            // Comparing the nullable search id straight to the int id is false when the id is
            // null, so no entry is flagged then.
            model.AvailableVehicleTypes = availableTransportVehicleTypes.Select(x => new SelectListItem
            {
                Selected = model.SearchTransportVehicleTypeId == x.Id,
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();
            // The "All" entry is flagged only when no vehicle type is searched, so an empty value
            // means no vehicle type filter.
            model.AvailableVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportVehicleTypeId == null ? true : false,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Customers
            var availableCustomers = _customerService.GetAllCustomers(showActive: true).ToList();
            // Only customers returned for showActive: true are offered, and the entry whose id
            // equals SearchCustomerId is flagged.
            model.AvailableCustomers = availableCustomers.Select(x => new SelectListItem
            {
                Selected = (model.SearchCustomerId == null) ? false : ((model.SearchCustomerId.Value == x.Id) ? true : false),
                Text = x.CustomerName,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value heads the customer list under the "All" text.
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = model.SearchCustomerId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Transfer Types
            var availableTransferTypes = _transferTypeService.GetAllTransferTypes().ToList();
            // Transfer types are fetched without an active filter and flagged by
            // SearchTransferTypeId.
            model.AvailableTransferTypes = availableTransferTypes.Select(x => new SelectListItem
            {
                Selected = (model.SearchTransferTypeId == null) ? false : ((model.SearchTransferTypeId.Value == x.Id) ? true : false),
                Text = x.TransferTypeName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableTransferTypes.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransferTypeId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Destinations
            var availableTransportDestination = _transportDestinationService.GetAllTransportDestinations().ToList();
            // Only destinations marked as unloading are offered. The text puts the customer
            // location code in front when it is not blank. Example: code "A12" and name "Depot"
            // give "A12 - Depot", while a blank code gives just "Depot".
            model.AvailableDestinations = availableTransportDestination.Where(x=> x.IsUnloadingDestination).Select(x => new SelectListItem
            {
                Selected = (model.SearchTransportDestinationId == null) ? false : ((model.SearchTransportDestinationId.Value == x.Id) ? true : false),
                Text = string.Format("{0}{1}",
                                    !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                                    x.DestinationName),
                Value = x.Id.ToString()
            }).ToList();
            // The "All" placeholder is inserted at index 0, ahead of the filtered destinations.
            model.AvailableDestinations.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportDestinationId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Parent destinations
            model.AvailableParentDestinations = availableTransportDestination.Where(x=> x.IsLoadingDestination).Select(x => new SelectListItem
            {
                Selected = (model.SearchParentTransportDestinationId == null) ? false : ((model.SearchParentTransportDestinationId.Value == x.Id) ? true : false),
                Text = x.DestinationName,
                Value = x.Id.ToString()
            }).ToList();
            // The parent list reuses the destinations fetched above, filtered to those marked as
            // loading, so one service call serves both destination lists; its placeholder is
            // inserted at index 0.
            model.AvailableParentDestinations.Insert(0, new SelectListItem
            {
                Selected = model.SearchParentTransportDestinationId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Categories
            var availableTransportCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            // Category text joins code and description. Example: code "X" and description "Y" give
            // "X (Y)".
            model.AvailableCategories = availableTransportCategories.Select(x => new SelectListItem
            {
                Selected = (model.SearchTransportVehicleCategoryId == null) ? false : ((model.SearchTransportVehicleCategoryId.Value == x.Id) ? true : false),
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCategories.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportVehicleCategoryId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            //Price Types
            var availablePriceTypes = _customerRateCardService.GetAllPriceTypes().ToList();
            // Price types come from the rate card service itself, and the entry equal to
            // SearchPriceTypeId is flagged.
            model.AvailablePriceTypes = availablePriceTypes.Select(x => new SelectListItem
            {
                Selected = (model.SearchPriceTypeId == null) ? false : ((model.SearchPriceTypeId.Value == x.Id) ? true : false),
                Text = x.PriceTypeName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailablePriceTypes.Insert(0, new SelectListItem
            {
                Selected = model.SearchPriceTypeId != null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Companies are fetched without an active filter.
            var availableCompanies = _companyService.GetAllCompanies().ToList();
            // Lifted equality on the nullable company id makes the outer null test redundant for
            // the result: a null id flags no company either way.
            model.AvailableCompanies = availableCompanies.Select(x => new SelectListItem
            {
                Selected = (model.SearchCompanyId == null) ? false : (model.SearchCompanyId == x.Id) ? true : false,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            // The "All" company entry is flagged only when no company search id is set.
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = model.SearchCompanyId == null ? true : false,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
        }

        /// <summary>
        /// Fills the edit form's lists from the model's own ids instead of search ids, with
        /// "Choose" placeholders. customerRateCard may be null, as for a new card; only the
        /// validity dates at the end read it. Most placeholders here are flagged Selected without
        /// any condition.
        /// </summary>
        public void PrepareCustomerRateCardModel(CustomerRateCardModel model, CustomerRateCard customerRateCard)
        {
            // Countries are used once in this method, so the query result is projected directly
            // with no cached list.
            model.AvailableCountries = _countryService.GetAllCountries().Select(x => new SelectListItem
            {
                Selected = model.CountryId == null ? x.PreSelected : model.CountryId.Value == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            //Cities
            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            // Same chain as the list method: cities load only for a selected country with a
            // non-blank value.
            if (selectedCountry != null && !string.IsNullOrWhiteSpace(selectedCountry.Value))
            {
                // The country's Value string is converted back to its id to fetch that country's
                // cities.
                var availableCities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value));
                model.AvailableCities = availableCities.Select(x => new SelectListItem
                {
                    Selected = (model.CityId == null) ? false : ((model.CityId.Value == x.Id) ? true : false),
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
                // The city placeholder is flagged only when the model has no city id.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = model.CityId == null ? true : false,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }
            else
            {
                // Here the fallback entry uses the choose-city text and is added to the model's
                // existing city list, which must not be null.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }

            //Towns
            var selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);
            // An empty-valued placeholder, or no flagged city at all, skips the town fetch.
            if (selectedCity != null && !string.IsNullOrWhiteSpace(selectedCity.Value))
            {
                // The selected city's Value string is converted back to its id to fetch that
                // city's towns.
                var availableTowns = _cityTownService.GetAllTowns(Convert.ToInt32(selectedCity.Value));
                model.AvailableTowns = availableTowns.Select(x => new SelectListItem
                {
                    Selected = (model.TownId == null) ? false : ((model.TownId.Value == x.Id) ? true : false),
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
                // The town placeholder is flagged only when the model has no town id.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = model.TownId == null ? true : false,
                    Text = _localizationService.GetResource("Web.Common.Choose.Town"),
                    Value = ""
                });
            }
            else
            {
                // Without a selected city, the model's existing town list only receives the
                // choose-town prompt.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Town"),
                    Value = ""
                });
            }

            //Transport vehicle types
            var availableTransportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: true).ToList();
            // Nullable-to-int comparison flags the model's vehicle type and nothing when the id is
            // null.
            model.AvailableVehicleTypes = availableTransportVehicleTypes.Select(x => new SelectListItem
            {
                Selected = model.TransportVehicleTypeId == x.Id,
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();
            // This placeholder is flagged whatever the model holds, so a matching vehicle type and
            // the placeholder can both carry Selected.
            model.AvailableVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Customers
            var availableCustomers = _customerService.GetAllCustomers(showActive: true).ToList();
            // Only customers returned for showActive: true are listed, and the entry equal to
            // CustomerId is flagged.
            model.AvailableCustomers = availableCustomers.Select(x => new SelectListItem
            {
                Selected = (model.CustomerId == null) ? false : ((model.CustomerId.Value == x.Id) ? true : false),
                Text = x.CustomerName,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Transfer Types
            var availableTransferTypes = _transferTypeService.GetAllTransferTypes().ToList();
            // Transfer types are listed without an active filter and flagged by TransferTypeId.
            model.AvailableTransferTypes = availableTransferTypes.Select(x => new SelectListItem
            {
                Selected = (model.TransferTypeId == null) ? false : ((model.TransferTypeId.Value == x.Id) ? true : false),
                Text = x.TransferTypeName,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableTransferTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Transportation Destinations
            var availableTransportDestination = _transportDestinationService.GetAllTransportDestinations().ToList();
            // Unlike the search list, the edit form offers every destination, whether or not it is
            // marked as loading or unloading; the location-code prefix rule is the same.
            model.AvailableDestinations = availableTransportDestination.Select(x => new SelectListItem
            {
                Selected = (model.TransportDestinationId == null) ? false : ((model.TransportDestinationId.Value == x.Id) ? true : false),
                Text = string.Format("{0}{1}",
                                    !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                                    x.DestinationName),
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableDestinations.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Destination parents
            var availableTransportDestinationParents = _transportDestinationParentService.Get(x => x.TransportDestinationId == model.TransportDestinationId && !x.IsDeleted).ToList();
            // Any is true as soon as one non-deleted link for the model's destination has a parent
            // id different from ParentTransportDestinationId. Example: links with parents 4 and 7
            // and a model parent of 4 give true; a single link with parent 4 gives false; no links
            // give false.
            var selectedDestionationParent = availableTransportDestinationParents.Any(x => x.ParentTransportDestinationId != model.ParentTransportDestinationId);
            // Parent options are the non-deleted link records for the model's destination, not all
            // destinations. Text is read through the ParentTransportDestination navigation, which
            // must be loaded, and Value is the parent destination's id, not the link's id.
            model.AvailableParentDestinations = availableTransportDestinationParents.Select(x => new SelectListItem
            {
                Selected = (model.ParentTransportDestinationId == null) ? false : model.ParentTransportDestinationId.Value == x.ParentTransportDestinationId,
                Text = x.ParentTransportDestination.DestinationName,
                Value = x.ParentTransportDestinationId.ToString()
            }).ToList();
            // The placeholder is flagged when the model has no parent id or when the Any test
            // above found no link with a different parent; with no links at all it is flagged.
            model.AvailableParentDestinations.Insert(0, new SelectListItem
            {
                Selected = model.ParentTransportDestinationId == null || !selectedDestionationParent,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Transportation Categories
            var availableTransportCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().ToList();
            // Category text joins code and description, as in the search list, and the entry equal
            // to TransportVehicleCategoryId is flagged.
            model.AvailableCategories = availableTransportCategories.Select(x => new SelectListItem
            {
                Selected = (model.TransportVehicleCategoryId == null) ? false : ((model.TransportVehicleCategoryId.Value == x.Id) ? true : false),
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableCategories.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            //Price Types
            var availablePriceTypes = _customerRateCardService.GetAllPriceTypes().ToList();
            // Price types come from the rate card service and are flagged by PriceTypeId.
            model.AvailablePriceTypes = availablePriceTypes.Select(x => new SelectListItem
            {
                Selected = (model.PriceTypeId == null) ? false : ((model.PriceTypeId.Value == x.Id) ? true : false),
                Text = x.PriceTypeName,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailablePriceTypes.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Companies are listed without an active filter, flagged by CompanyId through lifted
            // nullable equality.
            var availableCompanies = _companyService.GetAllCompanies().ToList();
            model.AvailableCompanies = availableCompanies.Select(x => new SelectListItem
            {
                Selected = (model.CompanyId == null) ? false : (model.CompanyId == x.Id) ? true : false,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Only materials returned for showActive: true are offered.
            var availableMaterials = _materialService.GetAllMaterials(showActive: true).ToList();
            model.AvailableMaterials = availableMaterials.Select(x => new SelectListItem
            {
                Selected = (model.MaterialId == null) ? false : (model.MaterialId == x.Id) ? true : false,
                Text = x.MaterialDescription,
                Value = x.Id.ToString()
            }).ToList();

            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableMaterials.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Material groups come from the material service, not the product group service, and
            // are filtered by showActive: true.
            var availableMaterialGroups = _materialService.GetAllMaterialGroups(showActive: true).ToList();
            model.AvailableMaterialGroups = availableMaterialGroups.Select(x => new SelectListItem
            {
                Selected = (model.MaterialGroupId == null) ? false : (model.MaterialGroupId == x.Id) ? true : false,
                Text = x.MaterialGroupDescription,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableMaterialGroups.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Product groups are fetched without an active filter and flagged by
            // MaterialProductGroupId.
            var availableMaterialProductGroups = _materialProductGroupService.GetAllMaterialProductGroups().ToList();
            model.AvailableMaterialProductGroups = availableMaterialProductGroups.Select(x => new SelectListItem
            {
                Selected = (model.MaterialProductGroupId == null) ? false : (model.MaterialProductGroupId == x.Id) ? true : false,
                Text = x.ProductGroupName,
                Value = x.Id.ToString()
            }).ToList();
            // Placeholder with an empty value is inserted at index 0 and flagged Selected.
            model.AvailableMaterialProductGroups.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Currencies get no placeholder; when the model has no currency, the primary store
            // currency is flagged instead. Example: CurrencyId null and PrimaryStoreCurrencyId 3
            // flag currency 3; CurrencyId 2 flags only currency 2.
            model.AvailableCurrencies = _currencyService.GetAllCurrencies().Select(c => new SelectListItem
            {
                Selected = (model.CurrencyId == null) ? _currencySettings.PrimaryStoreCurrencyId == c.Id : (model.CurrencyId == c.Id) ? true : false,
                Text = c.CurrencyCode,
                Value = c.Id.ToString()
            }).ToList();

            // With no rate card, the start date falls back to DateTime.MinValue.
            model.ValidityStartDate = customerRateCard != null ? customerRateCard.ValidityStartDate : DateTime.MinValue;
            // With no rate card, the end date falls back to the current local time.
            model.ValidityEndDate = customerRateCard != null ? customerRateCard.ValidityEndDate : DateTime.Now;

        }
    }
}
