/*
 * Fills report filter view models with dropdown option lists drawn from companies, destinations,
 * countries, cities, vehicles and settings stored on the current user. Each Prepare method
 * receives a model that may already carry search ids. It queries the injected services and turns
 * each entity into a SelectListItem whose Selected flag compares the entity Id with the matching
 * search id. Most lists then get a localized placeholder with an empty value at index 0. The
 * current user from the work context scopes many queries through their company id or authorized
 * destination ids, and permission checks decide which carrier companies and vehicles are offered.
 * The only state is the injected services; each method writes solely to the model passed in.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Every public method mutates its model argument in place and returns nothing, so the caller
    /// must pass a non-null model and then hand it to the view that binds these lists.
    /// </summary>
    public class ReportModelFactory : IReportModelFactory
    {
        #region Fields

        /// <summary>
        /// The services below are assigned once by the constructor, without null checks, and never
        /// reassigned afterwards.
        /// </summary>
        private readonly ICompanyService _companyService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies CurrentUser, whose CompanyId, Company, AuthorizedTransportDestinations and
        /// stored attributes scope the queries and restore saved search values.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IPermissionService _permissionService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the ten services; no query runs until one of the Prepare methods is called.
        /// </summary>
        public ReportModelFactory(ICompanyService companyService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ITransportDestinationService transportDestinationService,
            ICountryService countryService,
            ICityTownService cityTownService,
            ITransportOrderService transportOrderService,
            IPermissionService permissionService,
            ITransportVehicleService transportVehicleService,
            ITransportOrderStatusService transportOrderStatusService)
        {
            _companyService = companyService;
            _localizationService = localizationService;
            _workContext = workContext;
            _transportDestinationService = transportDestinationService;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _transportOrderService = transportOrderService;
            _permissionService = permissionService;
            _transportVehicleService = transportVehicleService;
            _transportOrderStatusService = transportOrderStatusService;   
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds two linked lists: company categories, then companies narrowed by the chosen
        /// category, both with an "All" entry on top.
        /// </summary>
        public void PrepareReportListModel(ReportListModel model)
        {
            #region CompanyCategory

            // SearchCompanyCategoryId is nullable, so when it is null the lifted comparison is
            // false for every category and only the "All" entry ends up selected.
            model.AvailableCompanyCategories = _companyService.GetAllCompanyCategories().Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchCompanyCategoryId == x.Id,
                    Text = x.CategoryName,
                    Value = x.Id.ToString()
                };
            }).ToList();
            // The placeholder goes in after the projection so it sits at index 0; its empty Value
            // lets the form post back no category, which MVC binds to a null id.
            model.AvailableCompanyCategories.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchCompanyCategoryId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion

            #region Company

            // The category filter comes from the same search value, so SearchCompanyCategoryId = 3
            // offers only companies of category 3, while null passes no category to the service.
            model.AvailableCompanies = _companyService.GetAllCompanies(companyCategoryId: model.SearchCompanyCategoryId).Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchCompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                };
            }).ToList();
            // Selected only when no company id was searched, mirroring the category placeholder
            // above.
            model.AvailableCompanies.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
            
            #endregion
        }

        /// <summary>
        /// Offers loading and unloading destinations from one query limited to the current user's
        /// company; the two lists differ only in text format and in which search id marks the
        /// selection.
        /// </summary>
        public void PrepareCustomerDestinationReportListModel(CustomerDestinationReportListModel model)
        {
            // Fetched once and projected twice below, so both dropdowns always show the same set
            // of destinations.
            var destinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            // Loading text prefixes the customer location code when it is not blank: code "A1",
            // name "Depot", town "X", city "Y" gives "A1 - Depot (X / Y)", and a blank code gives
            // "Depot (X / Y)".
            model.AvailableLoadingDestinations = destinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchLoadingDestinationId == x.Id,
                    Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // Uses the "Choose" resource rather than "All", and is selected only when no loading
            // destination was searched.
            model.AvailableLoadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchLoadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Unloading text omits the location code and the spaces around the slash, so the same
            // destination reads "Depot (X/Y)".
            model.AvailableUnloadingDestinations = destinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchUnloadingDestinationId == x.Id,
                    Text = $"{x.DestinationName} ({x.Town.TownName}/{x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // Selected only while SearchUnloadingDestinationId is null; any searched id moves the
            // selection to the matching destination.
            model.AvailableUnloadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchUnloadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Builds the same two lists as the customer destination report, with identical text
        /// formats, for the average report model; keep both methods in step when a format changes.
        /// </summary>
        public void PrepareCustomerDestinationAverageReportListModel(CustomerDestinationAverageReportListModel model)
        {
            // Same company-scoped query as above, reused for both the loading and the unloading
            // dropdown.
            var destinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            model.AvailableLoadingDestinations = destinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchLoadingDestinationId == x.Id,
                    Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // "Choose" placeholder, selected only when no loading destination id was searched.
            model.AvailableLoadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchLoadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            model.AvailableUnloadingDestinations = destinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchUnloadingDestinationId == x.Id,
                    Text = $"{x.DestinationName} ({x.Town.TownName}/{x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // "Choose" placeholder, selected only when no unloading destination id was searched.
            model.AvailableUnloadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchUnloadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Fills countries, carrier companies, cities of the selected country and destinations; the
        /// countries must be built first because the city step reads the selected country back out
        /// of AvailableCountries.
        /// </summary>
        public void PrepareCustomerLoadingReportListModel(CustomerLoadingReportListModel model)
        {
            #region Country

            // Countries get no placeholder, so one of them is selected whenever SearchCountryId
            // matches or some country is flagged PreSelected.
            var countries = _countryService.GetAllCountries();

            model.AvailableCountries = countries.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchCountryId == null ? x.PreSelected : model.SearchCountryId.Value == x.Id,
                    Text = x.CountryName,
                    Value = x.Id.ToString()
                };
            }).ToList();

            #endregion Country

            #region Company

            // Loads every transport order without a filter and projects each order's
            // CarrierCompany; Distinct relies on the Company type's equality, so repeated carriers
            // collapse only when those objects compare equal.
            var transportOrders = _transportOrderService.GetAllTransportOrders();

            //fetch carrier companies only
            var companies = transportOrders.Select(to => to.CarrierCompany)
                .Distinct().ToList();

            // An explicit null check guards the selection here, giving the same result as the
            // lifted comparison used elsewhere.
            model.AvailableCompanies = companies.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchCompanyId == null ? false : model.SearchCompanyId.Value == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                };
            }).ToList();

            // "Choose" placeholder over the carrier list, selected only when no company id was
            // searched.
            model.AvailableCompanies.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            #endregion Company

            #region City

            // Takes the first selected entry; if SearchCountryId is null and several countries are
            // PreSelected, the earliest one in service order wins.
            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);

            // Falls to the else branch when no country is selected, so cities are never queried
            // without a country id.
            if (selectedCountry != null && !String.IsNullOrWhiteSpace(selectedCountry.Value))
            {
                // Value holds the country Id as text, so Convert.ToInt32 turns it straight back
                // into the id the city service expects.
                var cities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value)).Select(x =>
                {
                    return new System.Web.Mvc.SelectListItem()
                    {
                        Selected = model.SearchCityId == null ? false : model.SearchCityId.Value == x.Id,
                        Text = x.CityName,
                        Value = x.Id.ToString()
                    };
                });

                // The projection runs here, and the placeholder below is inserted in front of the
                // materialized cities.
                model.AvailableCities = cities.ToList();
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Selected = !model.SearchCityId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                // With no country selected, the only entry added is a prompt to choose a country,
                // inserted into the list the model already holds.
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            #endregion

            #region TransportDestination

            // Destinations limited to the current user's company feed two dropdowns; the general
            // destination list is selected by SearchLoadingDestinationId.
            var allTransportDestinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            model.AvailableTransportDestinations = allTransportDestinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchLoadingDestinationId == x.Id,
                    Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // Placeholder for the general destination list, selected while no loading destination
            // id was searched.
            model.AvailableTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchLoadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            #endregion TransportDestination

            // Unlike the customer destination report, unloading text here keeps the location-code
            // prefix and spaced slash, matching the loading format.
            model.AvailableUnloadingDestinations = allTransportDestinations.Select(x =>
            {
                return new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchUnloadingDestinationId == x.Id,
                    Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                    Value = x.Id.ToString()
                };
            }).ToList();
            // "Choose" placeholder, selected only when no unloading destination id was searched.
            model.AvailableUnloadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Selected = !model.SearchUnloadingDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Sets up the daily transport order filter with fixed defaults (today's range, every list
        /// on "All") and no restored selections; what follows depends on which report permission
        /// the user holds.
        /// </summary>
        public void PrepareTransportOrderReportListModel(TransportOrderReportListModel model)
        {
            //date range
            model.SearchOrderDateFrom = DateTime.Today;
            // From and To are both today, so the default range covers a single day.
            model.SearchOrderDateTo = DateTime.Today;

            //destinations
            model.AvailableLoadingDestinations = _transportDestinationService.GetAllTransportDestinations(authorizedLoadingDestinationIds: _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray()).Select(x => new System.Web.Mvc.SelectListItem()
            {
                Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName}",
                Value = x.Id.ToString(),
                Selected = false
            }).ToList();
            // Every real destination is unselected, so "All" is the only selected entry.
            model.AvailableLoadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = "",
                Selected = true
            });

            // Permissions are checked in order, so a user holding both gets this broader branch; a
            // user holding neither gets no companies or vehicles set here.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageDailyTransportOrderReports1))
            {
                //carrier companies
                model.AvailableLogisticCompanies = _companyService.GetAllCompanies(companyCategoryId: (int)CompanyCategoryEnum.Carrier).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.CompanyName,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
                // "All" placeholder over every carrier-category company, selected by default.
                model.AvailableLogisticCompanies.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = true
                });

                //vehicles
                model.AvailablePlateNumbers = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
                // Vehicles are still limited to the current user's company even in the broad
                // branch.
                model.AvailablePlateNumbers.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = true
                });
            }
            else if (_permissionService.Authorize(StandardPermissionProvider.ManageDailyTransportOrderReports2))
            {
                //[WORKAROUND] carrier company; set as the context company
                var contextCompany = _workContext.CurrentUser.Company;
                // Appends to the model's existing list instead of replacing it, adding only the
                // user's own company, preselected and with no "All" entry, so the filter stays on
                // that company.
                model.AvailableLogisticCompanies.Add(new System.Web.Mvc.SelectListItem
                {
                    Text = contextCompany.CompanyName,
                    Value = contextCompany.Id.ToString(),
                    Selected = true
                });

                //vehicles
                model.AvailablePlateNumbers = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
                // "All" placeholder over the company's vehicles, selected by default.
                model.AvailablePlateNumbers.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = true
                });
            }
        }

        /// <summary>
        /// Rebuilds the cost analysis filter from defaults, then from values saved as user
        /// attributes, and finally builds each list with those restored values marked selected.
        /// </summary>
        public void PrepareCostAnalysisReportListModel(TransportOrderReportListModel model)
        {
            // The default range starts on the first day of the current month.
            model.SearchOrderDateFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Adding one month to day 1 and then subtracting one day lands on the month's last
            // day, for example day 29 for a leap-year February; both dates are always reset here
            // before any saved value applies.
            model.SearchOrderDateTo = model.SearchOrderDateFrom.Value.AddMonths(1).AddDays(-1);

            //get settings from context user
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisOrderDateFrom)))
                model.SearchOrderDateFrom = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisOrderDateFrom).ToDateTime(DateTime.Now);
            // Each saved value is read as a string and applied only when non-blank, so a missing
            // attribute keeps the default set above.
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisOrderDateTo)))
                model.SearchOrderDateTo = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisOrderDateTo).ToDateTime(DateTime.Now);
            // Blank saved ids leave whatever search id the incoming model already carried, unlike
            // the dates, which are always reset first.
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchLogisticCompanyId)))
                model.SearchLogisticCompanyId = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchLogisticCompanyId).ToInt();
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisTransportStatusId)))
                model.SearchTransportStatusId = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisTransportStatusId).ToInt();
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchTransportDestinationId)))
                model.SearchTransportDestinationId = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchTransportDestinationId).ToInt();
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchLoadingDestinationId)))
                model.SearchLoadingDestinationId = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchLoadingDestinationId).ToInt();
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchUnloadingDestinationId)))
                model.SearchUnloadingDestinationId = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisSearchUnloadingDestinationId).ToInt();
            // The saved flag for searching by loading and unloading destination is restored with
            // ToBool under the same non-blank rule.
            if (!String.IsNullOrWhiteSpace(_workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisIsSearchBasedLoadingUnloadingDestination)))
                model.IsSearchLoadingUnloadingDestination = _workContext.CurrentUser.GetAttribute<String>(SystemUserAttributeNames.CostAnalysisIsSearchBasedLoadingUnloadingDestination).ToBool();

            //destinations

            var authorizedTransportDestinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray();

            // Destinations are limited to the ids the current user is authorized for; this
            // authorized-id array feeds all three destination queries below.
            var loadingDestinations = _transportDestinationService.GetAllTransportDestinations(authorizedLoadingDestinationIds: authorizedTransportDestinations);
            model.AvailableLoadingDestinations = loadingDestinations.Select(x => new System.Web.Mvc.SelectListItem()
            {
                Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName}",
                Value = x.Id.ToString(),
                Selected = (loadingDestinations.Count() == 1) || (model.SearchLoadingDestinationId.HasValue && model.SearchLoadingDestinationId.Value == x.Id)
            }).ToList();
            // "All" is added only when there are several choices: exactly one destination is
            // auto-selected with no placeholder, and zero leaves an empty list.
            if (loadingDestinations.Count() > 1)
            {
                // Selected only if neither the single-item rule nor the restored id marked a
                // destination.
                model.AvailableLoadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = !model.AvailableLoadingDestinations.Any(x => x.Selected)
                });
            }

            // Runs the same authorized query again and drives the general destination dropdown
            // through SearchTransportDestinationId.
            var transportDestinations = _transportDestinationService.GetAllTransportDestinations(authorizedLoadingDestinationIds: authorizedTransportDestinations);
            model.AvailableTransportDestinations = transportDestinations.Select(x => new System.Web.Mvc.SelectListItem()
            {
                Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName}",
                Value = x.Id.ToString(),
                Selected = model.SearchTransportDestinationId == null ? false : model.SearchTransportDestinationId.Value == x.Id
            }).ToList();
            // "All" stays selected when the restored transport destination id matches nothing in
            // the list.
            model.AvailableTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Text = _localizationService.GetResource("Web.Common.All"),Value = "",
                Selected = !model.AvailableTransportDestinations.Any(x => x.Selected)
            });

            // Differs from the two queries above only by the positional arguments, the last of
            // which is true; keep their order aligned with the service's parameter list.
            var unloadingDestinations = _transportDestinationService.GetAllTransportDestinations(null, null, null, null, null, null, null, null, null, null, true, authorizedLoadingDestinationIds: authorizedTransportDestinations);
            model.AvailableUnloadingDestinations = unloadingDestinations.Select(x => new System.Web.Mvc.SelectListItem()
            {
                Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName}",
                Value = x.Id.ToString(),
                Selected = model.SearchUnloadingDestinationId == null ? false : model.SearchUnloadingDestinationId.Value == x.Id
            }).ToList();
            // Selected when no unloading destination matched the restored id, including when the
            // saved id is no longer authorized.
            model.AvailableUnloadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = "",
                Selected = !model.AvailableUnloadingDestinations.Any(x => x.Selected)
            });

            //companies
            if (_permissionService.Authorize(StandardPermissionProvider.ManageDailyTransportOrderReports1))
            {
                //carrier companies
                model.AvailableLogisticCompanies = _companyService.GetAllCompanies(companyCategoryId: (int)CompanyCategoryEnum.Carrier).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.CompanyName,
                    Value = x.Id.ToString(),
                    Selected = model.SearchLogisticCompanyId == null ? false : model.SearchLogisticCompanyId.Value == x.Id
                }).ToList();
                // "All" is selected unless the restored logistic company id matched a carrier.
                model.AvailableLogisticCompanies.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = !model.AvailableLogisticCompanies.Any(x => x.Selected)
                });
            }
            else
            {
                //[WORKAROUND] carrier company; set as the context company
                model.AvailableLogisticCompanies = _companyService.GetAllCompanies(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.CompanyName,
                    Value = x.Id.ToString(),
                    Selected = true
                }).ToList();
            }

            //status
            var statusActive = _transportOrderStatusService.GetAllTransportOrderStatus().Where(x => x.IsActive).FirstOrDefault();
            var statusClosed = _transportOrderStatusService.GetAllTransportOrderStatus().Where(x => x.IsClosed).FirstOrDefault();
            // The status list is fixed: "All" with an empty value, Open with value "1" and Closed
            // with value "0", and the restored SearchTransportStatusId is compared with those
            // literal numbers.
            model.AvailableTransportOrderStatuses = new List<System.Web.Mvc.SelectListItem>()
            {
                new System.Web.Mvc.SelectListItem()
                {
                    // HasValue separates null from zero, so a saved 0 selects Closed rather than
                    // "All".
                    Selected = !model.SearchTransportStatusId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                },
                new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchTransportStatusId.HasValue && model.SearchTransportStatusId.Value == 1,
                    Text = _localizationService.GetResource("Web.Company.Reports.CostAnalysis.TransportOrderStatus.Open"),
                    Value = "1"
                },
                new System.Web.Mvc.SelectListItem()
                {
                    Selected = model.SearchTransportStatusId.HasValue && model.SearchTransportStatusId.Value == 0,
                    Text = _localizationService.GetResource("Web.Company.Reports.CostAnalysis.TransportOrderStatus.Closed"),
                    Value = "0"
                }
            };
        }

        /// <summary>
        /// Mirrors the daily transport order filter without setting dates, and uses a plain else,
        /// so every user without the first permission falls into the own-company branch.
        /// </summary>
        public void PreparePlateNumberReportListModel(TransportOrderReportListModel model)
        {
            //destinations
            model.AvailableLoadingDestinations = _transportDestinationService.GetAllTransportDestinations(authorizedLoadingDestinationIds: _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray()).Select(x => new System.Web.Mvc.SelectListItem()
            {
                Text = $"{(!String.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : String.Empty)}{x.DestinationName}",
                Value = x.Id.ToString(),
                Selected = false
            }).ToList();
            // Real destinations are unselected, leaving "All" as the default selection.
            model.AvailableLoadingDestinations.Insert(0, new System.Web.Mvc.SelectListItem()
            {
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = "",
                Selected = true
            });

            // Users with this permission get every carrier company and their own company's
            // vehicles, each list headed by a selected "All" entry.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageDailyTransportOrderReports1))
            {
                //carrier companies
                model.AvailableLogisticCompanies = _companyService.GetAllCompanies(companyCategoryId: (int)CompanyCategoryEnum.Carrier).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.CompanyName,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
                // "All" placeholder over the carrier companies, selected by default.
                model.AvailableLogisticCompanies.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = true
                });

                //vehicles
                model.AvailablePlateNumbers = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
                // In the other branch the vehicle list gets no "All" entry, while the company list
                // there holds the user's own company, already selected.
                model.AvailablePlateNumbers.Insert(0, new System.Web.Mvc.SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "",
                    Selected = true
                });
            }
            else
            {
                //[WORKAROUND] carrier company; set as the context company
                model.AvailableLogisticCompanies = _companyService.GetAllCompanies(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.CompanyName,
                    Value = x.Id.ToString(),
                    Selected = true
                }).ToList();

                //vehicles
                model.AvailablePlateNumbers = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId).Select(x => new System.Web.Mvc.SelectListItem()
                {
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString(),
                    Selected = false
                }).ToList();
            }
        }

        #endregion
    }
}
