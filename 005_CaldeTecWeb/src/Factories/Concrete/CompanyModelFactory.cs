/*
 * Builds the drop-down lists and view-model values for company pages: editing a company, filtering
 * transportation licenses, finding companies, listing companies and showing company info. Each
 * Prepare method fills the model passed in, reading lookup data from the injected services and
 * marking the entry that matches the model's or company's current ids. Several methods repeat a
 * country, city, town cascade: the selected country decides which cities load, and the selected
 * city decides which towns load. Each level gets a localized placeholder at index 0 whose empty
 * value keeps the next level from loading. PrepareCompanyModel and PrepareCompanyInfoModel also
 * copy company data and Shell sales-transaction attributes into the model.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Represents the company model factory implementation
    /// </summary>
    public class CompanyModelFactory : Abstract.ICompanyModelFactory
    {
        #region Ctor

        /// <summary>
        /// Services are kept in readonly fields, so they stay fixed for the life of the factory and
        /// every Prepare method shares them.
        /// </summary>
        private readonly ICompanyService _companyService;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ITransportationLicenseService _transportationLicenseService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IPictureService _pictureService;
        private readonly IEncryptionService _encryptionService;

        public CompanyModelFactory(ICompanyService companyService,
            ICountryService countryService,
            ICityTownService cityTownService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ITransportationLicenseService transportationLicenseService,
            ITransportDestinationService transportDestinationService,
            IPictureService pictureService,
            IEncryptionService encryptionService)
        {
            _companyService = companyService;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _localizationService = localizationService;
            _workContext = workContext;
            _transportationLicenseService = transportationLicenseService;
            _transportDestinationService = transportDestinationService;
            _pictureService = pictureService;
            _encryptionService = encryptionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the edit model's lists from the ids already on the model, then, only when a
        /// company is given, builds its license rows and maps the company onto the model.
        /// </summary>
        public void PrepareCompanyModel(CompanyModel model, Company company)
        {
            #region Prepare Categories

            // Every category is offered, and the one whose id equals model.CompanyCategoryId is
            // marked; no placeholder is added to this list.
            var _companyCategories = _companyService.GetAllCompanyCategories();
            model.AvailableCompanyCategories = _companyCategories.Select(x => new SelectListItem
            {
                Selected = model.CompanyCategoryId == x.Id,
                Text = x.CategoryName,
                Value = x.Id.ToString()
            }).ToList();

            #endregion

            #region Prepare Countries


            var countries = _countryService.GetAllCountries();
            // An explicit CountryId wins; without one, countries flagged PreSelected are marked.
            // For example, with CountryId null and only one country marked PreSelected, that
            // country is selected and its cities are loaded below.
            model.AvailableCountries = countries.Select(x => new SelectListItem
            {
                Selected = model.CountryId.HasValue ? (x.Id == model.CountryId.Value) : x.PreSelected,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            // FirstOrDefault takes the first marked country, so if several are PreSelected only
            // the first one drives the city list.
            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            if (selectedCountry != null)
            {
                // The list value is the country id as text, so it is parsed back to an int to
                // fetch that country's cities.
                var cities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value));
                model.AvailableCities = cities.Select(x => new SelectListItem
                {
                    Selected = model.CityId == x.Id,
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();

                // The "Choose" entry goes first and is not selected, so a matching CityId keeps
                // its selection.
                model.AvailableCities.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // With no country selected, a selected "choose a country first" placeholder is the
                // only city entry.
                model.AvailableCities.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.Country"), Value = "" });
            }

            #endregion

            #region AvailableVehicleAssignmentAuthorizationOptions

            // The two options map the IsShipperAssignVehicle flag to values "0" (carrier only) and
            // "1" (carrier and shipper), so exactly one is selected.
            model.AvailableVehicleAssignmentAuthorizationOptions = new List<SelectListItem>()
            {
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.Fields.AvailableVehicleAssignmentAuthorizationOptions.OnlyCarrier"),
                    Value = "0",
                    Selected = !model.IsShipperAssignVehicle
                },
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.Fields.AvailableVehicleAssignmentAuthorizationOptions.CarrierAndShipper"),
                    Value = "1",
                    Selected = model.IsShipperAssignVehicle
                },
            };

            #endregion


            // Read after the city list is final, so the town list follows whatever city ended up
            // marked.
            var selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);

            #region Prepare Towns

            // The blank-value check skips the selected placeholder from the no-country branch;
            // Convert.ToInt32 would throw a FormatException on an empty string.
            if (selectedCity != null && !string.IsNullOrWhiteSpace(selectedCity.Value))
            {
                var towns = _cityTownService.GetAllTowns(Convert.ToInt32(selectedCity.Value));
                model.AvailableTowns = towns.Select(x => new SelectListItem
                {
                    Selected = model.TownId == x.Id,
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();

                // Placeholder first, unselected, so a matching TownId stays the selected town.
                model.AvailableTowns.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // With no usable city, a selected "choose a city first" placeholder is the only
                // town entry.
                model.AvailableTowns.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.City"), Value = "" });
            }

            #endregion

            #region Authorized Transportation Licenses

            // License rows need the company's category and its license records, so a new company
            // (null) gets none.
            if (company != null)
            {
                var _companyTransportationLicenseModels = new List<CompanyTransportationLicenseModel>();
                // One row is produced for each active license linked to the company's category;
                // inactive licenses are left out entirely.
                foreach (var _companyCategoryTransportationLicense in company.CompanyCategory.CompanyCategoryTransportationLicenses.Where(x => x.TransportationLicense.IsActive))
                {
                    var _companyTransportationLicenseModel = new CompanyTransportationLicenseModel();

                    // Looks for the company's own record for this license; if several match, the
                    // first is used.
                    var _companyTransportationLicense = company.CompanyTransportationLicenses.FirstOrDefault(x => x.TransportationLicenseId == _companyCategoryTransportationLicense.TransportationLicenseId);
                    // No record yet means nothing was uploaded, so a row is built by hand with the
                    // company, a "Name (Code)" label and an UploadPending status.
                    if (_companyTransportationLicense == null)
                    {
                        _companyTransportationLicenseModel.CompanyId = company.Id;
                        _companyTransportationLicenseModel.CompanyName = company.CompanyName;
                        _companyTransportationLicenseModel.TransportationLicenseId = _companyCategoryTransportationLicense.TransportationLicenseId;
                        _companyTransportationLicenseModel.TransportationLicenseInfo = string.Format("{0} ({1})", _companyCategoryTransportationLicense.TransportationLicense.LicenseName, _companyCategoryTransportationLicense.TransportationLicense.LicenseCode);

                        _companyTransportationLicenseModel.ApprovalStatus = DocumentApprovalStatus.UploadPending;
                        // The status name is localized for the working language of the current
                        // request.
                        _companyTransportationLicenseModel.ApprovalStatusName = _companyTransportationLicenseModel.ApprovalStatus.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id);
                    }
                    else
                    {
                        // An existing record is mapped as a whole, keeping its real approval
                        // status.
                        _companyTransportationLicenseModel = _companyTransportationLicense.ToModel<CompanyTransportationLicense, CompanyTransportationLicenseModel>();
                    }
                    _companyTransportationLicenseModels.Add(_companyTransportationLicenseModel);
                }
                model.CompanyTransportationLicensesModel = _companyTransportationLicenseModels;
            }

            #endregion

            if (company != null)
            {
                // Mapping runs after the lists above, so their selections come from the ids on the
                // model as passed in, not from the company's stored ids.
                model = company.ToModel(model);
                #region Özel
                // The registering user's contact details are copied field by field;
                // RegisteredByUser must be loaded for this to work.
                model.RegisteredByUserModel.Email = company.RegisteredByUser.Email;
                model.RegisteredByUserModel.IDNumber = company.RegisteredByUser.IDNumber;
                model.RegisteredByUserModel.FirstName = company.RegisteredByUser.FirstName;
                model.RegisteredByUserModel.LastName = company.RegisteredByUser.LastName;
                model.RegisteredByUserModel.MobilePhone = company.RegisteredByUser.MobilePhone;
                model.RegisteredByUserModel.Phone2 = company.RegisteredByUser.Phone2;

                // Shell sales-transaction credentials and codes are stored as generic company
                // attributes and are read as strings.
                model.ShellUserID = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionUserId);
                model.ShellPassword = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionPassword);
                model.CompanyCode = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionCustomerCode);
                model.BranchCode = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionBranchCode);
                #endregion
            }
        }

        /// <summary>
        /// Fills the filter lists of the license list page; each list starts with an "All" entry
        /// that is selected when its search value is null.
        /// </summary>
        public void PrepareCompanyTransportationLicensesListModel(CompanyTransportationLicensesListModel model)
        {
            #region Prepare Companies

            var _companies = _companyService.GetAllCompanies();
            model.AvailableCompanies = _companies.Select(x => new SelectListItem
            {
                Selected = model.SearchCompanyId == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            // "All" has an empty value, so posting it leaves SearchCompanyId null and the filter
            // unset.
            model.AvailableCompanies.Insert(0, new SelectListItem { Selected = model.SearchCompanyId == null, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            #endregion

            #region Prepare Licenses

            var _licenses = _transportationLicenseService.GetAllTransportationLicense();
            // Inactive licenses stay listed so old records can still be filtered. A license named
            // X with code Y that is inactive reads "X (Y) -" followed by the localized not-active
            // text.
            model.AvailableTransportationLicenses = _licenses.Select(x => new SelectListItem
            {
                Selected = model.SearchTransportationLicenseId ==x.Id,
                Text = $"{x.LicenseName} ({x.LicenseCode}){(!x.IsActive ? " -" + _localizationService.GetResource("Web.Common.NotActive") : "")}",
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableTransportationLicenses.Insert(0, new SelectListItem { Selected = model.SearchTransportationLicenseId == null, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            #endregion

            #region Prepare Approval Status

            // The approval status options come from the DocumentApprovalStatus enum through
            // ToSelectList; "All" is then put in front.
            model.AvailableApprovalStatus = DocumentApprovalStatus.UploadPending.ToSelectList(false).ToList();
            model.AvailableApprovalStatus.Insert(0, new SelectListItem { Selected = model.SearchApprovalStatusId == null, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            #endregion

            #region Is Company Approved

            // Company approval is a three-state filter: -1 for all, 1 for approved, 0 for not
            // approved. Only the option equal to SearchIsCompanyApproved is selected.
            model.AvailableCompanyApproved = new List<SelectListItem>()
            {
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1",
                    Selected = model.SearchIsCompanyApproved == -1
                },
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.TransportationLicenses.List.IsCompanyApproved"),
                    Value = "1",
                    Selected = model.SearchIsCompanyApproved == 1
                },
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.TransportationLicenses.List.NotCompanyApproved"),
                    Value = "0",
                    Selected = model.SearchIsCompanyApproved == 0
                },
            };

            #endregion
        }

        /// <summary>
        /// Prepares the finder's filters: company categories limited by the current user's company,
        /// then the same country, city, town cascade driven by the search ids.
        /// </summary>
        public void PrepareCompanyFinderListModel(CompanyFinderListModel model)
        {
            var _companyCategories = _companyService.GetAllCompanyCategories().AsQueryable();
            // Users with no company see every category.
            if (_workContext.CurrentUser.Company != null)
            {
                // When the user's company is a logistics carrier or a shipper, categories flagged
                // IsShipper are removed, so shipper companies are not offered as a search target.
                if (_workContext.CurrentUser.Company.CompanyCategory.IsLogisticsCarrier || _workContext.CurrentUser.Company.CompanyCategory.IsShipper)
                    _companyCategories = _companyCategories.Where(x => !x.IsShipper);
            }
            model.AvailableCompanyCategories = _companyCategories.Select(x => new SelectListItem
            {
                Selected = model.SearchCompanyCategoryId.HasValue ? (model.SearchCompanyCategoryId == x.Id) : false,
                Text = x.CategoryName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCompanyCategories.Insert(0, new SelectListItem { Selected = model.SearchCompanyCategoryId == null, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            var _countries = _countryService.GetAllCountries();
            model.AvailableCountries = _countries.Select(x => new SelectListItem
            {
                Selected = model.SearchCountryId.HasValue ? (x.Id == model.SearchCountryId.Value) : x.PreSelected,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            var _selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            if (_selectedCountry != null)
            {
                // The selected country's id is parsed back from its text value to load its cities.
                var _cities = _cityTownService.GetAllCities(Convert.ToInt32(_selectedCountry.Value));
                model.AvailableCities = _cities.Select(x => new SelectListItem
                {
                    Selected = model.SearchCityId == x.Id,
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
                model.AvailableCities.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // No country selected leaves only a selected "choose a country first" entry.
                model.AvailableCities.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.Country"), Value = "" });
            }

            var _selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);

            #region Prepare Towns

            // The empty-value check keeps the placeholder from being parsed as a city id.
            if (_selectedCity != null && !string.IsNullOrWhiteSpace(_selectedCity.Value))
            {
                var _towns = _cityTownService.GetAllTowns(Convert.ToInt32(_selectedCity.Value));
                model.AvailableTowns = _towns.Select(x => new SelectListItem
                {
                    Selected = model.SearchTownId == x.Id,
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
                model.AvailableTowns.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // No usable city leaves only a selected "choose a city first" town entry.
                model.AvailableTowns.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.City"), Value = "" });
            }

            #endregion
        }

        /// <summary>
        /// Only the category filter needs preparing here; "All" is selected when no category is
        /// being searched.
        /// </summary>
        public void PrepareCompanyListModel(CompanyListModel model)
        {
            var _companyCategories = _companyService.GetAllCompanyCategories();
            model.AvailableCompanyCategories = _companyCategories.Select(x => new SelectListItem
            {
                Selected = model.SearchCompanyCategoryId == x.Id,
                Text = x.CategoryName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCompanyCategories.Insert(0, new SelectListItem { Selected = model.SearchCompanyCategoryId == null, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });
        }

        /// <summary>
        /// Fills the company info page from the company's stored values rather than the model's;
        /// both arguments are required and null throws ArgumentNullException.
        /// </summary>
        public void PrepareCompanyInfoModel(CompanyInfoModel model, Company company)
        {
            #region Authorized Load Destinations
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            if (company == null)
                throw new ArgumentNullException(nameof(company));

            // Only destinations flagged as loading destinations are offered as the authorized load
            // point.
            var _authorizedLoadDestinations = _transportDestinationService.GetAllTransportDestinations(isLoadingDestination: true);
            model.AvailableLoadDestinations = _authorizedLoadDestinations.Select(x => new SelectListItem
            {
                Selected = company?.AuthorizedLoadDestinationId == x.Id,
                Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty)}{x.DestinationName}",
                Value = x.Id.ToString()
            }).ToList();
            // The "Choose" entry is selected when the company has no authorized load destination.
            model.AvailableLoadDestinations.Insert(0, new SelectListItem
            {
                Selected = company?.AuthorizedLoadDestinationId == null,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
            #endregion

            var _countries = _countryService.GetAllCountries();
            model.AvailableCompanyCountries = _countries.Select(x => new SelectListItem
            {
                Selected = company != null && company.CountryId.HasValue ? x.Id.Equals(company.CountryId.Value) : x.PreSelected,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            var _selectedCountry = model.AvailableCompanyCountries.FirstOrDefault(x => x.Selected);
            if (_selectedCountry != null)
            {
                var _cities = _cityTownService.GetAllCities(Convert.ToInt32(_selectedCountry.Value));
                model.AvailableCompanyCities = _cities.Select(x => new SelectListItem
                {
                    Selected = company != null && company.CityId.HasValue && x.Id.Equals(company.CityId.Value),
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
                // The placeholder is selected when the company has no city, and in that case
                // FirstOrDefault below finds it and its empty value stops the town lookup.
                model.AvailableCompanyCities.Insert(0, new SelectListItem { Selected = company == null || company.CityId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // No selected country means a selected "choose a country first" entry as the only
                // city.
                model.AvailableCompanyCities.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.Country"), Value = "" });
            }

            var _selectedCity = model.AvailableCompanyCities.FirstOrDefault(x => x.Selected);

            #region Prepare Towns

            // The blank-value check skips the placeholder, so towns load only for a real city id.
            if (_selectedCity != null && !string.IsNullOrWhiteSpace(_selectedCity.Value))
            {
                var _towns = _cityTownService.GetAllTowns(Convert.ToInt32(_selectedCity.Value));
                model.AvailableCompanyTowns = _towns.Select(x => new SelectListItem
                {
                    Selected = company != null && company.TownId.HasValue && x.Id.Equals(company.TownId.Value),
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
                // Placeholder selected when the company has no town stored.
                model.AvailableCompanyTowns.Insert(0, new SelectListItem { Selected = company == null || company.TownId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // Without a usable city the only town entry is a selected "choose a city first"
                // placeholder.
                model.AvailableCompanyTowns.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.City"), Value = "" });
            }

            #endregion

            // The boolean flag becomes 1 or 0 so it matches the option values below, which select
            // from this number.
            model.ShipperAssignVehicleId = company.IsShipperAssignVehicle ? 1 : 0;
            #region AvailableVehicleAssignmentAuthorizationOptions

            model.AvailableVehicleAssignmentAuthorizationOptions = new List<SelectListItem>()
            {
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.Fields.AvailableVehicleAssignmentAuthorizationOptions.OnlyCarrier"),
                    Value = "0",
                    Selected = model.ShipperAssignVehicleId == 0,
                },
                new SelectListItem()
                {
                    Text = _localizationService.GetResource("Web.Companies.Fields.AvailableVehicleAssignmentAuthorizationOptions.CarrierAndShipper"),
                    Value = "1",
                    Selected = model.ShipperAssignVehicleId == 1,
                },
            };

            #endregion

            #region Picture

            // The id is always copied, but the URL is fetched only when a picture exists;
            // otherwise CompanyPictureUrl keeps whatever the model already held.
            model.CompanyPictureId = company.PictureId;
            if (company.PictureId.HasValue)
                model.CompanyPictureUrl = _pictureService.GetPictureUrl(company.PictureId.Value, showDefaultPicture: true, targetSize: 0, defaultPictureType: PictureType.Entity);

            #endregion

            // A company without a category shows an empty category name.
            model.CompanyCategoryName = company.CompanyCategory != null ? company.CompanyCategory.CategoryName : "";
            model.CompanyName = company.CompanyName;
            model.CompanyPhone = company.Phone;
            model.CompanyFax = company.Fax;
            model.CompanyAddress = company.Address;
            model.CompanyCountryId = company.CountryId;
            model.CompanyCityId = company.CityId;
            model.CompanyTownId = company.TownId;
            model.CompanyPostalCode = company.PostalCode;
            model.TaxNumber = company.TaxNumber;
            model.TaxOffice = company.TaxOffice;
            model.KmDifferencePrice = company.KmDifferencePrice;
            // The stored password is copied first and replaced with its decrypted form only when
            // it is not blank, so null or whitespace passes through unchanged.
            model.UetdsUsername = company.UetdsUsername;
            model.UetdsPassword = company.UetdsPassword;
            if (!string.IsNullOrWhiteSpace(company.UetdsPassword))
            {
                model.UetdsPassword = _encryptionService.DecryptText(company.UetdsPassword);
            }

            // The same Shell attributes as in PrepareCompanyModel, read from the company's generic
            // attributes.
            model.ShellUserID = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionUserId);
            model.ShellPassword = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionPassword);
            model.CompanyCode = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionCustomerCode);
            model.BranchCode = company.GetAttribute<string>(SystemCompanyAttributeNames.ShellSalesTransactionBranchCode);
        }
        #endregion

    }
}
