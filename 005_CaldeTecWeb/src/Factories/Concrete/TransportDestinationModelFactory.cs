/*
 * Fills the dropdown lists of transport destination view models from the country, city and town,
 * region, customer, company, destination type, vehicle category and destination services, taking
 * placeholder texts from the localization service. Each Prepare method changes the model passed to
 * it and reads that model's current search or form ids to decide which SelectListItem is marked
 * Selected. Country, city and town lists form a cascade: the first selected country decides which
 * cities are loaded, and the first selected city decides which towns are loaded, so those steps
 * must run in that order. The current user from the work context shapes what appears: warehouse
 * and region managers are narrowed through their authorized destinations, and carrier users see
 * only their own company. No state is kept between calls beyond the injected services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Services.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Users;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Regions;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Apart from the injected services the factory holds no state, so one instance can prepare any
    /// number of models; every method writes only into the model it receives.
    /// </summary>
    public class TransportDestinationModelFactory : ITransportDestinationModelFactory
    {
        private readonly ICountryService _countryService;
        private readonly ICustomerService _customerService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        /// <summary>
        /// Supplies the current user, whose roles, company id and authorized destinations decide
        /// which destinations, regions and carriers the lists offer.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ICompanyService _companyService;
        private readonly ITransportDestinationTypeService _transportDestinationTypeService;
        private readonly IRegionService _regionService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;

        /// <summary>
        /// Stores the ten services as given; nothing is checked here, so each Prepare method relies
        /// on the container having supplied every service it uses.
        /// </summary>
        public TransportDestinationModelFactory(ICountryService countryService,
            ICustomerService customerService,
            ICityTownService cityTownService,
            ILocalizationService localizationService,
            ITransportDestinationService transportDestinationService, 
            IWorkContext workContext, 
            ICompanyService companyService,
            IRegionService regionService,
            ITransportDestinationTypeService transportDestinationTypeService, 
            ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            this._countryService = countryService;
            this._cityTownService = cityTownService;
            this._localizationService = localizationService;
            this._transportDestinationService = transportDestinationService;
            this._workContext = workContext;
            _companyService = companyService;
            _transportDestinationTypeService = transportDestinationTypeService;
            _regionService = regionService;
            _customerService = customerService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }

        /// <summary>
        /// Builds every dropdown of the destination search screen. Each list is matched against one
        /// of the model's Search values, and most lists get an empty-valued first entry that is
        /// selected when that search value is null, so an unfiltered search shows the placeholder.
        /// </summary>
        public void PrepareTransportDestinationListModel(TransportDestinationListModel model)
        {
            //countries
            List<CaldeTec.Core.Domain.Directory.Country> countries =
                _countryService.GetAllCountries("", true, /*pageIndex*/ 0, /*pageSize*/ Int32.MaxValue).ToList();
            // Countries come back as one page, index 0 with size Int32.MaxValue. With no search
            // country, each entry's Selected flag follows the country's PreSelected flag;
            // otherwise only the country whose Id equals SearchCountryId is selected.
            model.AvailableCountries = countries.Select(x =>
            {
                SelectListItem countryItem = new SelectListItem();

                countryItem.Selected = model.SearchCountryId == null ? x.PreSelected : model.SearchCountryId == x.Id;
                countryItem.Text = x.CountryName;
                countryItem.Value = x.Id.ToString();

                return countryItem;
            }).ToList();

            // The first selected country drives the city query below. If several countries are
            // PreSelected, the earliest in service order wins; if SearchCountryId matches no
            // country, this is null and the city list falls back to the choose-country prompt.
            SelectListItem preSelectSelectCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);

            #region Cities

            //cities
            if (preSelectSelectCountry != null && !string.IsNullOrWhiteSpace(preSelectSelectCountry.Value))
            {
                // The Value string was produced from an int Id just above and is checked to be
                // non-blank, so converting it back yields that country's Id.
                model.AvailableCities =
                    _cityTownService.GetAllCities(Convert.ToInt32(preSelectSelectCountry.Value)).Select(x =>
                    {
                        SelectListItem cityItem = new SelectListItem();

                        cityItem.Selected = model.SearchCityId != null && model.SearchCityId == x.Id;
                        cityItem.Text = x.CityName;
                        cityItem.Value = x.Id.ToString();

                        return cityItem;
                    }).ToList();

                // The placeholder goes at index 0 and is selected only when no city is searched.
                // When SearchCityId is set but names a city of another country, no entry is
                // selected at all, and the town step then shows its choose-city prompt.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = (model.SearchCityId == null),
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                // With no selected country no cities are loaded; the prompt to pick a country is
                // inserted into the list the model already carries.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            #endregion Cities

            #region Towns

            // The town query depends on the city list just built, so this must come after the
            // cities step. The city placeholder has an empty Value, so when it is the selected
            // entry the else branch runs instead of a town query.
            SelectListItem preSelectedSelectCity = model.AvailableCities.FirstOrDefault(x => x.Selected);

            //towns
            if (preSelectedSelectCity != null && !string.IsNullOrWhiteSpace(preSelectedSelectCity.Value))
            {
                // Towns of the selected city, with the town whose Id equals SearchTownId marked.
                model.AvailableTowns = _cityTownService.GetAllTowns(Convert.ToInt32(preSelectedSelectCity.Value))
                    .Select(x =>
                    {
                        SelectListItem townItem = new SelectListItem();

                        townItem.Selected = model.SearchTownId != null && model.SearchTownId == x.Id;
                        townItem.Text = x.TownName;
                        townItem.Value = x.Id.ToString();

                        return townItem;
                    }).ToList();

                // Same placeholder rule as for cities: selected only when no town is searched.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = (model.SearchTownId == null),
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                // Reached when no city is selected or the selected entry is the empty placeholder.
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }

            #endregion Towns

            #region Country, Region

            // Rebuilds the country list from the same countries with the same selection rule and
            // replaces the list assigned at the top; the cascade above has already read its
            // selection from the earlier list.
            model.AvailableCountries = countries.Select(x =>
            {
                SelectListItem countryItem = new SelectListItem();

                countryItem.Selected = model.SearchCountryId == null ? x.PreSelected : model.SearchCountryId == x.Id;
                countryItem.Text = x.CountryName;
                countryItem.Value = x.Id.ToString();

                return countryItem;
            }).ToList();

            var transportDestinationTypes = _transportDestinationTypeService
                .GetTransportDestinationTypes()
                .ToList();

            model.AvailableTransportDestinationTypes = transportDestinationTypes.Select(x =>
            {
                SelectListItem itm = new SelectListItem();

                itm.Selected =
                    model.SearchTransportDestinationTypeId != null &&
                    model.SearchTransportDestinationTypeId == x.Id;
                itm.Text = x.DestinationTypeName;
                itm.Value = x.Id.ToString();

                return itm;
            }).ToList();
            // An All entry heads the type list and is selected when no destination type is
            // searched.
            model.AvailableTransportDestinationTypes.Insert(0, new SelectListItem()
            {
                Selected = (model.SearchTransportDestinationTypeId == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Becomes true for every user who is neither warehouse manager nor region manager; it
            // turns off the region narrowing further down.
            bool userIsAdministrator = false;

            List<TransportDestination> transportDestinations;

            // Managers start from their own authorized destinations; every other user starts from
            // all destinations the service returns.
            if (_workContext.CurrentUser.IsWarehouseManager() ||
                _workContext.CurrentUser.IsRegionManager())
            {
                transportDestinations =
                    _workContext.CurrentUser.AuthorizedTransportDestinations
                    .ToList();
            }
            else
            {
                userIsAdministrator = true;

                transportDestinations =
                    _transportDestinationService.GetTransportDestinations()
                    .ToList();
            }

            // Parent candidates are non-deleted loading destinations sorted by name, taken from
            // the starting set before it is replaced below, so managers see only authorized
            // parents here.
            model.AvailableParentTransportDestination = transportDestinations.Where(a => a.IsLoadingDestination && !a.IsDeleted).OrderBy(a => a.DestinationName)
                .Select(x =>
                {
                    SelectListItem itm = new SelectListItem();

                    itm.Selected = model.SearchParentTransportDestinationIds != null &&
                                   model.SearchParentTransportDestinationIds == x.Id;
                    // Text example: code A1, name Depot, town T1, city C1 gives "A1 - Depot (T1 /
                    // C1)"; with a blank code it is "Depot (T1 / C1)". Entries whose Id is 0 or
                    // less show the name alone and do not read Town or City.
                    itm.Text = x.Id > 0 ? 
                        string.Format("{0}{1} ({2} / {3})", 
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                        x.DestinationName,
                        x.Town.TownName,
                        x.City.CityName) : x.DestinationName;

                    itm.Value = x.Id.ToString();

                    return itm;
                }).ToList();
            // All entry at index 0, selected when no parent destination is searched.
            model.AvailableParentTransportDestination.Insert(0, new SelectListItem()
            {
                Selected = (model.SearchParentTransportDestinationIds == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Stays null for administrators, for users with no authorized destinations and when
            // the first authorized destination has no regions; null means regions and unloading
            // destinations are not narrowed.
            List<int> regionsDistinct = null;

            // Only the first destination's regions are tested here, so if that one has none the
            // narrowing is skipped even when later destinations have regions.
            if (transportDestinations != null &&
                transportDestinations.Any() &&
                transportDestinations.First().Regions != null &&
                transportDestinations.First().Regions.Count > 0 &&
                !userIsAdministrator)
            {
                // Only the first region of each authorized destination counts. For example, a
                // destination in regions 3 and 7 adds only 3. Destinations with no regions are
                // skipped.
                regionsDistinct =
                    transportDestinations.Where(a => a.Regions != null && a.Regions.Count > 0).Select(a => a.Regions.First().Id).Distinct().ToList();
            }

            // For managers the destination set is replaced here, so the unloading list below comes
            // from a different set than the parent list above.
            if (!userIsAdministrator)
            {
                if (regionsDistinct != null)
                {
                    // Widens to every destination that shares at least one region with the
                    // collected ids, not only the authorized ones. Example: with regionsDistinct
                    // holding 3, any destination whose regions include 3 is kept.
                    transportDestinations =
                        _transportDestinationService.GetTransportDestinations()
                            .Where(a =>
                                a.Regions.Any(x => regionsDistinct.Contains(x.Id))
                            ).ToList();
                }
                else
                {
                    // Without collected region ids, managers get the full destination list, the
                    // same as administrators.
                    transportDestinations =
                        _transportDestinationService.GetTransportDestinations()
                        .ToList();
                }
            }

            // Unloading choices are the non-deleted unloading destinations of the set chosen
            // above, sorted by name and shown by name only.
            model.AvailableTransportDestinationsOfUnloading = transportDestinations.Where(a => a.IsUnloadingDestination  && !a.IsDeleted).OrderBy(a => a.DestinationName)
                .Select(x =>
                {
                    SelectListItem itm = new SelectListItem();

                    itm.Selected = model.SearchUnloadingTransportDestinationIds != null &&
                                   model.SearchUnloadingTransportDestinationIds == x.Id;
                    itm.Text = x.DestinationName;
                    itm.Value = x.Id.ToString();

                    return itm;
                }).ToList();
            // All entry at index 0, selected when no unloading destination is searched.
            model.AvailableTransportDestinationsOfUnloading.Insert(0, new SelectListItem()
            {
                Selected = (model.SearchUnloadingTransportDestinationIds == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Regions are limited to the collected ids when narrowing applies, then sorted by
            // name. No placeholder is added, and several entries can be selected because
            // SearchRegionIds is checked with Contains.
            var regions = _regionService.GetAllRegions().ToList();

            if (regionsDistinct != null)
            {
                regions = regions.Where(a => regionsDistinct.Contains(a.Id)).ToList();
            }

            model.AvailableRegions = regions.OrderBy(a => a.Name).Select(d => new SelectListItem
            {
                Text = d.Name,
                Value = d.Id.ToString(),
                Selected = model.SearchRegionIds != null && model.SearchRegionIds.Contains(d.Id)
            }).ToList();

            // Customers are requested with showActive true; an All entry heads the list and is
            // selected when no customer is searched.
            var customers = _customerService.GetAllCustomers(showActive: true).ToList();
            model.AvailableCustomers = customers.Select(x =>
            {
                SelectListItem customerItem = new SelectListItem()
                {
                    Text = x.CustomerName,
                    Value = x.Id.ToString(),
                    Selected = (model.SearchCustomerId != null && (model.SearchCustomerId == x.Id))
                };

                return customerItem;
            }).ToList();
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = (model.SearchCustomerId == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });


            // Three-state filter carried as strings: -1 means all, 1 only loading destinations, 0
            // only non-loading ones. The entry whose number equals SearchIsLoadingDestination is
            // selected; any other value leaves none selected.
            model.AvailableSearchIsLoadingDestination = new List<SelectListItem>()
            {
                new SelectListItem
                {
                    Selected = model.SearchIsLoadingDestination == -1,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsLoadingDestination == 1,
                    Text = _localizationService.GetResource("Web.TransportDestinations.IsLoadingDestination"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsLoadingDestination == 0,
                    Text = _localizationService.GetResource("Web.TransportDestinations.NotLoadingDestination"),
                    Value = "0"
                }
            };


            // Same -1, 1, 0 encoding as the loading filter, applied to the unloading flag.
            model.AvailableSearchIsUnloadingDestination = new List<SelectListItem>()
            {
                new SelectListItem
                {
                    Selected = model.SearchIsUnloadingDestination == -1,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsUnloadingDestination == 1,
                    Text = _localizationService.GetResource("Web.TransportDestinations.IsUnloadingDestination"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsUnloadingDestination == 0,
                    Text = _localizationService.GetResource("Web.TransportDestinations.NotUnloadingDestination"),
                    Value = "0"
                }
            };

            #endregion Country, Region
        }

        /// <summary>
        /// Fills the lists of the destination form, driven by the form's own ids rather than search
        /// values, with Choose placeholders instead of All. When transportDestination is null,
        /// region ids and names are not read from it and the parent list is not built.
        /// </summary>
        public void PrepareTransportDestinationModel(TransportDestinationModel model, TransportDestination transportDestination)
        {
            if (transportDestination != null)
            {
                // RegionIds must be set before AvailableRegions is built below, which marks
                // entries whose Id is in it. RegionNames joins names with a comma and space, for
                // example "East, West", and is null when the destination has no regions.
                model.RegionIds = transportDestination.Regions.Select(d => d.Id).ToArray();
                model.RegionNames = transportDestination.Regions.Count > 0 ? string.Join(", ", transportDestination.Regions.Select(x => x.Name)) : null;
            }

            //countries
            List<CaldeTec.Core.Domain.Directory.Country> countries =
                _countryService.GetAllCountries("", true, /*pageIndex*/ 0, /*pageSize*/ Int32.MaxValue).ToList();

            // Same country selection rule as the search screen, but driven by CountryId.
            model.AvailableCountries = countries.Select(x =>
            {
                SelectListItem countryItem = new SelectListItem();

                countryItem.Selected = (model.CountryId == null) ? x.PreSelected : (model.CountryId == x.Id);
                countryItem.Text = x.CountryName;
                countryItem.Value = x.Id.ToString();

                return countryItem;
            }).ToList();

            // Drives the city query as in the search method; a CountryId that matches no country
            // leaves nothing selected and shows the choose-country prompt.
            SelectListItem preSelectSelectCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);

            #region Cities

            //cities
            if (preSelectSelectCountry != null && !string.IsNullOrWhiteSpace(preSelectSelectCountry.Value))
            {
                model.AvailableCities =
                    _cityTownService.GetAllCities(Convert.ToInt32(preSelectSelectCountry.Value)).Select(x =>
                    {
                        SelectListItem cityItem = new SelectListItem();

                        cityItem.Selected = (model.CityId != null) && (model.CityId == x.Id);
                        cityItem.Text = x.CityName;
                        cityItem.Value = x.Id.ToString();

                        return cityItem;
                    }).ToList();

                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = (model.CityId == null),
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            #endregion Cities

            #region Towns

            SelectListItem preSelectedSelectCity = model.AvailableCities.FirstOrDefault(x => x.Selected);

            //towns
            if (preSelectedSelectCity != null && !string.IsNullOrWhiteSpace(preSelectedSelectCity.Value))
            {
                model.AvailableTowns = _cityTownService.GetAllTowns(Convert.ToInt32(preSelectedSelectCity.Value))
                    .Select(x =>
                    {
                        SelectListItem townItem = new SelectListItem();

                        townItem.Selected = (model.TownId != null) && (model.TownId == x.Id);
                        townItem.Text = x.TownName;
                        townItem.Value = x.Id.ToString();

                        return townItem;
                    }).ToList();

                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = (model.TownId == null),
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }

            #endregion Towns

            #region Country, Region

            // Stays null for users who are neither warehouse nor region managers, which leaves
            // regionsDistinct null so every region is offered.
            List<TransportDestination> transportDestinations = null;

            if (_workContext.CurrentUser.IsWarehouseManager() ||
                _workContext.CurrentUser.IsRegionManager())
            {
                transportDestinations =
                    _workContext.CurrentUser.AuthorizedTransportDestinations
                    .ToList();
            }

            List<int> regionsDistinct = null;

            if (transportDestinations != null &&
                transportDestinations.Any() &&
                transportDestinations.First().Regions != null &&
                transportDestinations.First().Regions.Count > 0)
            {
                // Same rule as the search method: only the first region of each authorized
                // destination is collected, and only when the first authorized destination has a
                // region.
                regionsDistinct =
                    transportDestinations.Where(a => a.Regions != null && a.Regions.Count > 0).Select(a => a.Regions.First().Id).Distinct().ToList();
            }

            var regions = _regionService.GetAllRegions().ToList();

            if (regionsDistinct != null)
            {
                regions = regions.Where(a => regionsDistinct.Contains(a.Id)).ToList();
            }

            // Unlike the search list, regions keep the service's order and are not sorted by name;
            // several can be marked from RegionIds.
            model.AvailableRegions = regions.Select(d => new SelectListItem
            {
                Text = d.Name,
                Value = d.Id.ToString(),
                Selected = model.RegionIds != null && model.RegionIds.Contains(d.Id)
            }).ToList();

            var transportDestinationTypes = _transportDestinationTypeService
                .GetTransportDestinationTypes()
                .ToList();

            model.AvailableTransportDestinationTypes = transportDestinationTypes.Select(x =>
            {
                SelectListItem itm = new SelectListItem();

                itm.Selected = (model.TransportDestinationTypeId != null) &&
                                   (model.TransportDestinationTypeId == x.Id);
                itm.Text = x.DestinationTypeName;
                itm.Value = x.Id.ToString();

                return itm;
            }).ToList();
            // Choose entry with an empty value, selected when the form has no destination type.
            model.AvailableTransportDestinationTypes.Insert(0, new SelectListItem()
            {
                Selected = (model.TransportDestinationTypeId == null),
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var customers = _customerService.GetAllCustomers(showActive: true).ToList();
            model.AvailableCustomers = customers.Select(x =>
            {
                SelectListItem itm = new SelectListItem();

                itm.Selected = (model.CustomerId != null) && (model.CustomerId == x.Id);
                itm.Text = x.CustomerName;
                itm.Value = x.Id.ToString();

                return itm;
            }).ToList();
            // Choose entry at index 0, selected when the form has no customer.
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = (model.CustomerId == null),
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            #endregion Country, Region

            #region Parent TransportDestinations

            // Parent options are built only when an entity is supplied; otherwise
            // AvailableParentTransportDestinations keeps whatever the model already holds.
            if (transportDestination != null)
            {
                // Candidates are loading destinations of the current user's company, not the
                // user's authorized set. The text uses the same code, name, town and city pattern
                // as the search screen but without the Id check, so Town and City are read for
                // every candidate.
                var parentTransportDestinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId,
                                    isLoadingDestination: true).ToList();

                model.AvailableParentTransportDestinations =
                    parentTransportDestinations.Select(x =>
                    {
                        SelectListItem itm = new SelectListItem();

                        itm.Selected = (model.ParentTransportDestinationId != null) &&
                                       (model.ParentTransportDestinationId == x.Id);
                        itm.Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                            x.DestinationName,
                            x.Town.TownName,
                            x.City.CityName);
                        itm.Value = x.Id.ToString();

                        return itm;
                    }).ToList();
                // Choose entry at index 0, selected when the form has no parent destination.
                model.AvailableParentTransportDestinations.Insert(0, new SelectListItem()
                {
                    Selected = (model.ParentTransportDestinationId == null),
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

            }

            #endregion Parent TransportDestinations
        }

        /// <summary>
        /// Prepares the price list filters. One query result for the current user's company, with
        /// page size int.MaxValue, feeds both the loading and the unloading list, so both offer the
        /// same destinations and differ only in which entry is selected.
        /// </summary>
        public void PrepareTransportDestinationPriceListModel(TransportDestinationPriceListModel model)
        {
            var loadingDestinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId, pageSize: int.MaxValue);
            model.AvailableLoadingDestinations =
                    loadingDestinations.Select(x =>
                    {
                        SelectListItem itm = new SelectListItem();

                        itm.Selected = model.SearchLoadingDestinationId != null && model.SearchLoadingDestinationId == x.Id;
                        itm.Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                            x.DestinationName,
                            x.Town.TownName,
                            x.City.CityName);

                        itm.Value = x.Id.ToString();

                        return itm;
                    }).ToList();
            // All entry at index 0, selected when no loading destination is searched.
            model.AvailableLoadingDestinations.Insert(0, new SelectListItem
            {
                Selected = (model.SearchLoadingDestinationId == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Same destinations and text format as the loading list, matched against
            // SearchUnloadingDestinationId.
            model.AvailableUnloadingDestinations =
        loadingDestinations.Select(x =>
        {
            SelectListItem itm = new SelectListItem();

            itm.Selected = model.SearchUnloadingDestinationId != null && model.SearchUnloadingDestinationId == x.Id;
            itm.Text = string.Format("{0}{1} ({2} / {3})",
                !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                            x.DestinationName,
                x.Town.TownName,
                x.City.CityName);
            itm.Value = x.Id.ToString();

            return itm;
        }).ToList();
            // All entry at index 0, selected when no unloading destination is searched.
            model.AvailableUnloadingDestinations.Insert(0, new SelectListItem
            {
                Selected = (model.SearchUnloadingDestinationId == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
        }

        /// <summary>
        /// Only the vehicle category list is filled. Each text joins code and description, so code
        /// T1 with description Trailer gives "T1 (Trailer)"; an empty-valued Choose entry is
        /// selected when no category is set.
        /// </summary>
        public void PrepareTransportDestinationPriceModel(TransportDestinationPriceModel model)
        {
            var transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories();
            model.AvailableTransportVehicleCategories =
                    transportVehicleCategories.Select(x =>
                    {
                        SelectListItem itm = new SelectListItem();
                        itm.Selected = (model.TransportVehicleCategoryId != null) &&
                                       (model.TransportVehicleCategoryId == x.Id);
                        itm.Text = string.Concat(x.CategoryCode, " (", x.CategoryDescription, ")");
                        itm.Value = x.Id.ToString();

                        return itm;
                    }).ToList();
            model.AvailableTransportVehicleCategories.Insert(0, new SelectListItem()
            {
                Selected = (model.TransportVehicleCategoryId == null),
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Prepares the city price list filters. Destinations come from the user's authorized ids,
        /// while the city and carrier lists come from the price rows of the searched destination,
        /// so only cities and carriers that have price rows are offered.
        /// </summary>
        public void PrepareTransportDestinationCityPriceListModel(TransportDestinationCityPriceListModel model)
        {
            // Ids of the user's authorized destinations, passed as the last argument of the
            // destination query after the positional nulls and the true flag.
            int[] availableTransportDestinationIds = _workContext.CurrentUser.AuthorizedTransportDestinations.Select(x => x.Id).ToArray();

            var transportDestinations = _transportDestinationService.GetAllTransportDestinations(
                null, null, null, null, null, null, null, null, null,
                true, null, availableTransportDestinationIds);

            model.AvailableTransportDestinations =
            transportDestinations.Select(x =>
            {
                SelectListItem itm = new SelectListItem();

                itm.Selected = (model.SearchTransportDestinationId != null) && (model.SearchTransportDestinationId == x.Id);
                itm.Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                        x.DestinationName,
                        x.Town.TownName,
                        x.City.CityName);
                itm.Value = x.Id.ToString();

                return itm;
            }).ToList();

            // The All entry is added only when the authorized destination collection is null;
            // otherwise the list starts directly with the first destination and offers no empty
            // choice.
            if (_workContext.CurrentUser.AuthorizedTransportDestinations == null)
            {
                model.AvailableTransportDestinations.Insert(0, new SelectListItem()
                {
                    Selected = (model.SearchTransportDestinationId == null),
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                });
            }

            // Price rows for the searched destination, with a null destination id when none is
            // searched, fetched as one page; both the city and carrier lists below are derived
            // from this result.
            var queryTransportDestinationCityPrices =
                _transportDestinationService.GetAllTransportDestinationCityPrices(
                    transportDestinationId: model.SearchTransportDestinationId, pageSize: int.MaxValue);

            // Pairs each city with each distinct CityId of the price rows and keeps pairs whose
            // ids match, which acts as a join. Example: rows with city ids 4, 4 and 9 give
            // distinct ids 4 and 9, so only cities 4 and 9 remain, in the order GetAllCities
            // returns them. The distinct-id sequence is produced again for each city.
            var cities = _cityTownService.GetAllCities().SelectMany(ct => queryTransportDestinationCityPrices.Select(x => x.CityId).Distinct(), (ct, c) => new { ct, c })
                                                                   .Where(a => a.ct.Id == a.c)
                                                                   .Select(a => a.ct)
                                                                   .ToList();

            model.AvailableCities =
                cities
                    .Select(x =>
                    {
                        SelectListItem itm = new SelectListItem();

                        itm.Selected = (model.SearchCityId != null) && (model.SearchCityId == x.Id);
                        itm.Text = x.CityName;
                        itm.Value = x.Id.ToString();

                        return itm;
                    }).ToList();
            // All entry at index 0, selected when no city is searched.
            model.AvailableCities.Insert(0, new SelectListItem()
            {
                Selected = (model.SearchCityId == null),
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Same pairing pattern for carriers: companies whose Id appears as a CarrierId in the
            // price rows, in the order GetAllCompanies returns them.
            var carriers = _companyService.GetAllCompanies()
                .SelectMany(co => queryTransportDestinationCityPrices.Select(x => x.CarrierId).Distinct(), (co, ca) => new { co, ca })
                .Where(a => a.co.Id == a.ca)
                .Select(a => a.co)
                .ToList();

            // Users who are neither logistics carrier employees nor logistics carrier
            // administrators can pick any carrier that has price rows, plus an All entry.
            if (!_workContext.CurrentUser.IsLogisticsCarrierEmployee() &&
                !_workContext.CurrentUser.IsLogisticsCarrierAdministrator()
                )
            {
                model.AvailableCarriers =
                    carriers.Select(x =>
                    {
                        SelectListItem itm = new SelectListItem();

                        itm.Selected = (model.SearchCarrierId != null) && (model.SearchCarrierId == x.Id);
                        itm.Text = x.CompanyName;
                        itm.Value = x.Id.ToString();

                        return itm;
                    }).ToList();
                // All entry at index 0, selected when no carrier is searched.
                model.AvailableCarriers.Insert(0, new SelectListItem()
                {
                    Selected = (model.SearchCarrierId == null),
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                });
            }
            else
            {
                // Carrier users see only their own company, and only when it appears in the price
                // rows; no All entry is added, so this list can be empty.
                model.AvailableCarriers = carriers.Where(x => x.Id == _workContext.CurrentUser.CompanyId).Select(x =>
                {
                    SelectListItem itm = new SelectListItem();

                    itm.Selected = (model.SearchCarrierId != null) && (model.SearchCarrierId == x.Id);
                    itm.Text = x.CompanyName;
                    itm.Value = x.Id.ToString();

                    return itm;
                }).ToList();
            }
        }
    }
}
