/*
 * Builds the web view models for transport requests. It fills dropdown option lists for the
 * search, create/edit, watch-list, destination, material and file forms, and works out per-user
 * flags such as expiry, editability and biddability. It also composes summary text for loading
 * details and route stops, and records company invitations. Most Prepare methods follow one
 * pattern: fetch entities from a service, map them to SelectListItem with Selected taken from the
 * model's current id, then insert a localized placeholder with an empty value at index 0.
 * Cascading lists (country, city, town; vehicle type, box type; loading type, sub-loading type)
 * are filled only once the parent choice is known, and the parent is read back from the list
 * already built. PrepareTransportRequestModel fills its nested sub-models through other methods of
 * this class and two other model factories.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Data;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Services.Logging;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Services.Materials;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportDestinations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Keeps no state of its own beyond injected dependencies. Every Prepare method writes only
    /// into the model passed in. InsertTransportRequestInviteesHelper is the one method that
    /// inserts rows, sends user messages and logs activity.
    /// </summary>
    public class TransportRequestModelFactory : ITransportRequestModelFactory
    {
        #region Fields

        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;
        private readonly IMaterialService _materialService;
        private readonly ICustomerService _customerService;
        private readonly ICompanyService _companyService;
        private readonly ITransportationLicenseService _transportationLicenseService;
        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly ITransportDestinationModelFactory _transportDestinationModelFactory;
        private readonly IMaterialModelFactory _materialModelFactory;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user, whose company id and admin status decide name hiding,
        /// editing, bidding, accepted state and invitation sender details.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly IPermissionService _permissionService;
        private readonly IUserMessageService _userMessageService;
        private readonly IUserActivityService _userActivityService;
        private readonly ITransportTypeService _transportTypeService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly IStringHelper _stringHelper;

        /// <summary>
        /// Supplies the default material group and material ids. It also holds the switches that
        /// decide whether the hide-company-name and required-license options are offered and
        /// resolved.
        /// </summary>
        private readonly TransportSettings _transportSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Receives every dependency by injection and only stores it. No argument is checked, so a
        /// null dependency surfaces only when a method that uses it runs.
        /// </summary>
        public TransportRequestModelFactory(ITransportDestinationService transportDestinationService,
            ITransportRequestService transportRequestService,
            ITransportRequestDestinationService transportRequestDestinationService,
            IMaterialService materialService,
            ICustomerService customerService,
            ICompanyService companyService,
            ITransportationLicenseService transportationLicenseService,
            ITransportRequestBiddingService transportRequestBiddingService,
            ITransportDestinationModelFactory transportDestinationModelFactory,
            IMaterialModelFactory materialModelFactory,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICountryService countryService,
            ICityTownService cityTownService,
            IPermissionService permissionService,
            IUserMessageService userMessageService,
            IUserActivityService userActivityService,
            IMaterialProductGroupService materialProductGroupService,
            IStringHelper stringHelper,
            ITransportTypeService transportTypeService,
            ITransportVehicleTypeService transportVehicleTypeService,
            TransportSettings transportSettings)
        {
            _transportDestinationService = transportDestinationService;
            _transportRequestService = transportRequestService;
            _transportRequestDestinationService = transportRequestDestinationService;
            _materialService = materialService;
            _customerService = customerService;
            _companyService = companyService;
            _transportationLicenseService = transportationLicenseService;
            _transportRequestBiddingService = transportRequestBiddingService;
            _transportDestinationModelFactory = transportDestinationModelFactory;
            _materialModelFactory = materialModelFactory;
            _localizationService = localizationService;
            _workContext = workContext;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _permissionService = permissionService;
            _userMessageService = userMessageService;
            _userActivityService = userActivityService;
            _transportTypeService = transportTypeService;
            _materialProductGroupService = materialProductGroupService;
            _stringHelper = stringHelper;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportSettings = transportSettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the search form of the request list: vehicle type with its dependent box type,
        /// request type, and the country, city, town cascade. Each list gets an empty-valued first
        /// entry that is selected when the matching search value is not set.
        /// </summary>
        public void PrepareTransportRequestListModel(TransportRequestListModel model)
        {
            var transportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes();
            // Selected needs both HasValue and equality. The lifted == comparison is already false
            // for a null id, so the HasValue test only makes that explicit.
            model.AvailableTransportVehicleTypes = transportVehicleTypes
                .Select(x => { 
                    return new SelectListItem 
                    { 
                        Selected = model.SearchTransportVehicleTypeId.HasValue && model.SearchTransportVehicleTypeId == x.Id, 
                        Text = x.VehicleTypeDescription, 
                        Value = x.Id.ToString() 
                    }; 
                })
                .ToList();

            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTransportVehicleTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Box types are loaded only for the chosen vehicle type. Without a vehicle type, the
            // list holds just a prompt to choose one first.
            if (model.SearchTransportVehicleTypeId.HasValue)
            {
                // The box type query is filtered by the searched vehicle type, so only its box
                // types appear.
                var transportVehicleBoxTypes = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId: model.SearchTransportVehicleTypeId);
                model.AvailableTransportVehicleBoxTypes = transportVehicleBoxTypes
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.SearchTransportVehicleBoxTypeId.HasValue && model.SearchTransportVehicleBoxTypeId == x.Id,
                            Text = x.BoxType,
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableTransportVehicleBoxTypes.Insert(0, new SelectListItem
                {
                    Selected = !model.SearchTransportVehicleBoxTypeId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                });
            }
            else
            {
                // This branch inserts into the list already on the model without assigning one, so
                // the model must provide a non-null list here.
                model.AvailableTransportVehicleBoxTypes.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.TransportVehicles.BoxTypes.Choose.VehicleType"),
                    Value = ""
                });
            }

            // Request type options are built from the TransportRequestType enum by the
            // ToSelectList extension, and an All entry is then prepended.
            var transportRequestTypes = TransportRequestType.FindWork.ToSelectList(false);
            model.AvailableTransportRequestTypes = transportRequestTypes.ToList();
            model.AvailableTransportRequestTypes.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTransportRequestTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            var countries = _countryService.GetAllCountries("");
            model.AvailableCountries = countries
                .Select(x =>
                {
                    // A country is selected either because it matches SearchCountryId or, when no
                    // search country is given, because it carries the PreSelected flag. Several
                    // pre-selected countries would leave several items marked.
                    return new SelectListItem
                    {
                        Selected = model.SearchCountryId.HasValue ? (model.SearchCountryId.Value == x.Id) : x.PreSelected,
                        Text = x.CountryName,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            // The first selected country drives the city list. Example: with no SearchCountryId
            // and country 5 flagged PreSelected, the cities of country 5 are loaded.
            var firstCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);

            if (firstCountry != null && !string.IsNullOrWhiteSpace(firstCountry.Value))
            {
                // Convert.ToInt32 parses back the id that x.Id.ToString() wrote into the option
                // value.
                var cities = _cityTownService.GetAllCities(countryId: Convert.ToInt32(firstCountry.Value))
                    .Select(x =>
                    {
                        // Cities are selected only by an explicit SearchCityId; no city is chosen
                        // by default.
                        return new SelectListItem
                        {
                            Selected = model.SearchCityId.HasValue ? (model.SearchCityId.Value == x.Id) : false,
                            Text = x.CityName,
                            Value = x.Id.ToString()
                        };
                    });
                model.AvailableCities = cities.ToList();
                // The prompt is selected when no city is searched, and its empty value then stops
                // the town lookup below.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = !model.SearchCityId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                // If no country is selected, or the selected one has an empty value, the list
                // holds only a prompt asking for a country. The model's existing city list must be
                // non-null for this Insert.
                model.AvailableCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            // Picks the city whose towns are listed. Example: SearchCityId 12 found among the
            // loaded cities marks city 12 and not the prompt, so the towns of city 12 follow. If
            // SearchCityId names a city outside the chosen country, nothing is selected and the
            // town list falls back to the choose-city prompt.
            var firstCity = model.AvailableCities.FirstOrDefault(x => x.Selected);

            if (firstCity != null && !string.IsNullOrWhiteSpace(firstCity.Value))
            {
                var towns = _cityTownService.GetAllTowns(cityId: Convert.ToInt32(firstCity.Value))
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.SearchTownId.HasValue ? (model.SearchTownId.Value == x.Id) : false,
                            Text = x.TownName,
                            Value = x.Id.ToString()
                        };
                    });
                model.AvailableTowns = towns.ToList();
                model.AvailableTowns.Insert(0, new SelectListItem
                {
                    Selected = !model.SearchTownId.HasValue,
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

        }

        /// <summary>
        /// Fills the create, edit and detail form of one request. transportRequest may be null, and
        /// then only the option lists, defaults and sub-models are prepared. For an existing
        /// request it also works out tonnage, ownership, bidding state, license names, payment
        /// title and per-material summaries, and decides whether the owner company name is shown.
        /// </summary>
        public void PrepareTransportRequestModel(TransportRequestModel model, TransportRequest transportRequest)
        {
            decimal? totalTonnage = null;

            if (transportRequest != null)
            {
                // The loading destination type is the first type returned for isLoadingDestination
                // true. Its id picks which stops count toward tonnage.
                var _loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isLoadingDestination: true).FirstOrDefault();
                var _requestDestinations = transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == _loadingType.Id);

                // TotalTonnage sums OrderWeight over the non-deleted materials of non-deleted
                // loading stops. Example: two loading stops with materials of 10 and 5.5, plus a
                // deleted material of 3, give 15.5. Unloading stops add nothing.
                model.TotalTonnage = new decimal(0);
                foreach (var _rd in _requestDestinations)
                {
                    // loading
                    var _allLoadingTonnage = _rd.TransportRequestDestinationMaterials
                        .Where(x => !x.IsDeleted)
                        .Sum(x => x.OrderWeight);
                    model.TotalTonnage += _allLoadingTonnage;
                }
                totalTonnage = _requestDestinations.Sum(x => x.TransportRequestDestinationMaterials.Where(y => !y.IsDeleted).Sum(y => y.OrderWeight));
            }

            var transportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().ToList();

            model.AvailableTransportVehicleTypes = transportVehicleTypes
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportVehicleTypeId.HasValue && (model.TransportVehicleTypeId == x.Id),
                        Text = x.VehicleTypeDescription,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            // Unlike the search form, the first entry here is a Choose prompt rather than All.
            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportVehicleTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Box types are listed only after a vehicle type is set. Otherwise the model's
            // existing list receives only the prompt to choose a vehicle type first.
            if (model.TransportVehicleTypeId.HasValue)
            {
                var transportVehicleBoxTypes = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes()
                                                                .ToList();
                model.AvailableTransportVehicleBoxTypes = transportVehicleBoxTypes
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.TransportVehicleBoxTypeId.HasValue && (model.TransportVehicleBoxTypeId == x.Id),
                            Text = x.BoxType,
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableTransportVehicleBoxTypes.Insert(0, new SelectListItem
                {
                    Selected = !model.TransportVehicleBoxTypeId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                model.AvailableTransportVehicleBoxTypes.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.TransportVehicles.BoxTypes.Choose.VehicleType"),
                    Value = ""
                });
            }

            // Only active statuses are offered. Without an explicit status id, the status flagged
            // IsDefaultStatus is preselected, so a new form shows that status.
            var transportRequestStatuses = _transportRequestService.GetAllTransportRequestStatus(showActive: true)
                                                                   .ToList();
            model.AvailableTransportRequestStatuses = transportRequestStatuses
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportRequestStatusId.HasValue ? (model.TransportRequestStatusId == x.Id) : x.IsDefaultStatus,
                        Text = x.StatusDescription,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            // A license is selected when its id appears in the comma-separated RequiredLicenseIds.
            // Example: "3,7" splits into "3" and "7" and selects licenses 3 and 7. Empty segments,
            // as in "3,,7", are dropped by RemoveEmptyEntries. The string is split again for every
            // license.
            var transportationLicenses = _transportationLicenseService.GetAllTransportationLicense(showActive: true)
                                                                       .ToList();
            model.AvailableTransportationLicenses = transportationLicenses
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = !string.IsNullOrWhiteSpace(model.RequiredLicenseIds) && model.RequiredLicenseIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Contains(x.Id.ToString()),
                        Text = $"{x.LicenseName} ({x.LicenseCode})",
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            // The None entry is selected only when no license ids are stored.
            model.AvailableTransportationLicenses.Insert(0, new SelectListItem
            {
                Selected = string.IsNullOrWhiteSpace(model.RequiredLicenseIds),
                Text = _localizationService.GetResource("Web.TransportRequest.Fields.RequiredLicenseIds.None"),
                Value = ""
            });

            // Bidding type options come from the TransportRequestBiddingType enum through
            // ToSelectList, with a Choose prompt added in front.
            var transportRequestBiddingTypes = TransportRequestBiddingType.IsPerRound.ToSelectList(true);
            model.AvailableTransportRequestBiddingTypes = transportRequestBiddingTypes.ToList();
            model.AvailableTransportRequestBiddingTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportRequestBiddingTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Bidding can be targeted at active non-shipper categories that are brokers or
            // logistics carriers, and FindWork requests drop the brokers. The type is read from
            // the model as the caller set it, because the copy from the entity happens later in
            // this method.
            var companyCategories = _companyService.GetAllCompanyCategories(showActive: true, isShipper: false).Where(x => x.IsBroker || x.IsLogisticsCarrier);
            if (model.TransportRequestType == TransportRequestType.FindWork)
            {
                companyCategories = companyCategories.Where(x => !x.IsBroker);
            }

            // The two fixed entries use the values -2 and 0, labelled by the public and
            // favorite-companies resources, and are matched against AvailabilityId. Category
            // entries are matched against TargetingCategoryId, so a fixed entry and a category can
            // both show as selected.
            model.AvailableBiddingAvailabilities = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Selected = model.AvailabilityId == -2,
                    Text = _localizationService.GetResource("Web.TransportRequest.Fields.IsPublic"),
                    Value = "-2"
                },
                new SelectListItem
                {
                    Selected = model.AvailabilityId == 0,
                    Text = _localizationService.GetResource("Web.TransportRequest.Fields.FavoriteCompanies"),
                    Value = "0"
                }
            };
            foreach (var companyCategory in companyCategories)
            {
                model.AvailableBiddingAvailabilities.Add(new SelectListItem
                {
                    Selected = model.TargetingCategoryId.HasValue ? (model.TargetingCategoryId == companyCategory.Id) : false,
                    Text = companyCategory.CategoryName,
                    Value = companyCategory.Id.ToString()
                });
            }

            // Payment type options come from the TransportRequestPaymentType enum, with a Choose
            // prompt selected when no payment type is set.
            var availablePaymentTypes = TransportRequestPaymentType.AdvancePaymentAfterDocument.ToSelectList(false);
            model.AvailablePaymentTypes = availablePaymentTypes.ToList();
            model.AvailablePaymentTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportRequestPaymentTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Prepares the empty sub-models behind the inline add forms. The destination-material
            // one is called with no entity and isListing false, so it gets its dropdowns and its
            // settings defaults.
            _transportDestinationModelFactory.PrepareTransportDestinationModel(model.NewTransportDestinationModel);

            PrepareTransportRequestDestinationMaterialModel(model.NewTransportRequestDestinationMaterialModel, null);

            _materialModelFactory.PrepareMaterialModel(model.NewMaterialModel);

            PrepareTransportRequestFileModel(model.NewTransportRequestFileModel);

            // Fills AvailableInviteCompanies from model.Id. A new request whose Id is 0 or less
            // gets an empty list.
            GetTransportRequestInvitees(model);

            // Before any entity is considered, only a system admin may edit. IsBiddable is then
            // true only when the request is neither expired nor editable.
            model.IsEditable = false;

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                model.IsEditable = true;
            }

            // A request is expired when its expiry date or its planned loading time lies before
            // the local clock. Example: an expiry tomorrow with planned loading an hour ago still
            // counts as expired. A missing date never causes expiry.
            model.IsExpired = (model.TransportRequestExpireDate.HasValue && model.TransportRequestExpireDate.Value < DateTime.Now) || (model.PlannedLoadingDateTime.HasValue ? (model.PlannedLoadingDateTime.Value < DateTime.Now) : false);
            model.IsBiddable = !model.IsExpired && !model.IsEditable;

            model.ShowHideCompanyName = _transportSettings.UsersCanChooseToHideCompanyName;
            model.ShowRequiredLicenseIds = _transportSettings.UsersCanChooseRequiredLicenses;

            // For an existing request, ownership replaces the admin rule. IsEditable becomes true
            // only for users of the owning company, so a system admin from another company loses
            // edit rights here.
            if (transportRequest != null)
            {
                model.TransportRequestType = transportRequest.TransportRequestType;
                model.IsTemporary = transportRequest.IsTemporary;

                model.IsEditable = transportRequest.CompanyId == _workContext.CurrentUser.CompanyId;

                // Any bidding returned for the current company on this request makes the form not
                // biddable.
                var _companyBidding = _transportRequestBiddingService.GetTransportRequestBiddingsByStatus(transportRequestId: transportRequest.Id, biddingCompanyId: _workContext.CurrentUser.CompanyId).FirstOrDefault();

                model.IsBiddable = !model.IsExpired && !model.IsEditable && _companyBidding == null;

                // License names are resolved only when the license feature is on and ids are
                // stored. int.Parse throws FormatException on a non-numeric segment. Example:
                // "3,7" yields "Name (Code)" for each license, joined with ", ". In every other
                // case the None resource text is shown.
                if (_transportSettings.UsersCanChooseRequiredLicenses && !string.IsNullOrWhiteSpace(transportRequest.RequiredLicenseIds))
                {
                    var licenseIds = Array.ConvertAll(transportRequest.RequiredLicenseIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
                    var licenses = _transportationLicenseService.GetTransportationLicensesByIds(licenseIds).Select(x => $"{x.LicenseName} ({x.LicenseCode})");
                    model.RequiredLicenseNames = string.Join(", ", licenses);
                }
                else
                {
                    model.RequiredLicenseNames = _localizationService.GetResource("Web.TransportRequest.Fields.RequiredLicenseIds.None");
                }

                // Only three payment types get a localized detail title; every other payment type
                // leaves the title empty.
                switch (transportRequest.TransportRequestPaymentType)
                {
                    case TransportRequestPaymentType.PercentAdvanceThenAfterDocument:
                        {
                            model.TransportRequestPaymentDetailTitle = _localizationService.GetResource("Web.TransportRequests.PaymentType.PercentAdvanceThenAfterDocument.Title");
                            break;
                        }
                    case TransportRequestPaymentType.Deferred:
                        {
                            model.TransportRequestPaymentDetailTitle = _localizationService.GetResource("Web.TransportRequests.PaymentType.Deferred.Title");
                            break;
                        }
                    case TransportRequestPaymentType.Other:
                        {
                            model.TransportRequestPaymentDetailTitle = _localizationService.GetResource("Web.TransportRequests.PaymentType.Other.Title");
                            break;
                        }
                    default:
                        {
                            model.TransportRequestPaymentDetailTitle = string.Empty;
                            break;
                        }
                }

                // Matches each destination model and each of its material models to its entity by
                // Id. Only their summary text is filled, because isListing true skips the
                // dropdowns.
                foreach (var requestDestinationModel in model.TransportRequestDestinationsModels)
                {
                    var requestDestination = transportRequest.TransportRequestDestinations.FirstOrDefault(x => x.Id == requestDestinationModel.Id);

                    foreach (var destinationMaterialModel in requestDestinationModel.TransportRequestDestinationMaterialsModels)
                    {
                        var transportRequestDestinationMaterial = requestDestination.TransportRequestDestinationMaterials.FirstOrDefault(x => x.Id == destinationMaterialModel.Id);
                        PrepareTransportRequestDestinationMaterialModel(destinationMaterialModel, transportRequestDestinationMaterial, true);
                    }
                }

                // The owner sees its own company name. Other users get it only through a matching
                // bidding below.
                if (model.IsEditable)
                {
                    model.CompanyName = transportRequest.Company.CompanyName;
                }

                // For FindCargo, IsAccepted means the current company holds a bidding whose status
                // is flagged IsBiddingAccepted. For other types, it means the company has a
                // bidding in the status that the flag-filtered status query returns first. In both
                // cases a match also reveals the company name.
                if (transportRequest.TransportRequestType == TransportRequestType.FindCargo)
                {
                    var acceptedBidding = transportRequest.TransportRequestBiddings.FirstOrDefault(x => x.TransportRequestBiddingStatus.IsBiddingAccepted && x.BiddingCompanyId == _workContext.CurrentUser.CompanyId);
                    model.IsAccepted = acceptedBidding != null;

                    if (acceptedBidding != null)
                    {
                        model.CompanyName = transportRequest.Company.CompanyName;
                    }
                }
                else
                {
                    var _trbInvitedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, false, true, false, false, false, false).FirstOrDefault();

                    var invitedBidding = transportRequest.TransportRequestBiddings.FirstOrDefault(x => x.TransportRequestBiddingStatusId == _trbInvitedStatus.Id && x.BiddingCompanyId == _workContext.CurrentUser.CompanyId);
                    model.IsAccepted = invitedBidding != null;

                    if (invitedBidding != null)
                    {
                        model.CompanyName = transportRequest.Company.CompanyName;
                    }
                }
            }

            // These permission checks decide whether the form offers inline creation of vehicle
            // types, box types and material groups.
            model.CanAddTransportVehicleType = _permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleType);
            model.CanAddTransportVehicleBoxType = _permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleBoxType);
            model.CanAddMaterialGroup = _permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateMaterialGroup);
        }

        /// <summary>
        /// Fills the per-row fields of the request list for a model that is already mapped. It
        /// masks the company name, works out expiry and biddability, and writes HTML route
        /// summaries. loadingTypeId and unloadingTypeId are the destination type ids that split the
        /// stops into loading and unloading.
        /// </summary>
        public void PrepareTransportRequestModelForList(TransportRequestModel model, TransportRequest transportRequest, int loadingTypeId, int unloadingTypeId)
        {
            // The name is passed through the string helper only for users who are neither system
            // admins nor in the owning company, and only when the request has HideCompanyName set.
            // model.CompanyName must already be filled.
            if (!_workContext.CurrentUser.IsSystemAdmin() && transportRequest.CompanyId != _workContext.CurrentUser.CompanyId && transportRequest.HideCompanyName)
            {
                model.CompanyName = _stringHelper.HideCompanyName(model.CompanyName);
            }

            // Uses the same expiry rule as the form, but reads the dates from the entity rather
            // than the model.
            model.IsExpired = (transportRequest.TransportRequestExpireDate.HasValue && transportRequest.TransportRequestExpireDate.Value < DateTime.Now) || (transportRequest.PlannedLoadingDateTime.HasValue ? (transportRequest.PlannedLoadingDateTime.Value < DateTime.Now) : false);

            // Here any bidding by the current company makes the row not biddable. Expiry and
            // ownership are not considered, unlike in PrepareTransportRequestModel.
            var _bid = transportRequest.TransportRequestBiddings.FirstOrDefault(y => y.BiddingCompanyId == _workContext.CurrentUser.CompanyId);
            model.IsBiddable = _bid == null;

            // Stops are ordered by TransportationRouteSequence, and each becomes a line such as
            // "(1) TownA / CityB" followed by a br tag. If the property starts null, += treats it
            // as empty, so the text starts with the first stop.
            var loadingDestinations = transportRequest.TransportRequestDestinations
                .Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == loadingTypeId)
                .OrderBy(y => y.TransportationRouteSequence);

            var unloadingDestinations = transportRequest.TransportRequestDestinations
                .Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == unloadingTypeId)
                .OrderBy(y => y.TransportationRouteSequence);

            foreach (var destination in loadingDestinations)
            {
                model.LoadingDestinations += $"({destination.TransportationRouteSequence}) {destination.TransportDestination.Town.TownName} / {destination.TransportDestination.City.CityName}" + "\n<br />\n";
            }

            foreach (var destination in unloadingDestinations)
            {
                model.UnloadingDestinations += $"({destination.TransportationRouteSequence}) {destination.TransportDestination.Town.TownName} / {destination.TransportDestination.City.CityName}" + "\n<br />\n"; ;
            }
        }

        /// <summary>
        /// Builds the invite options from the id-based overload below. A company is selected when
        /// its id is in SearchInviteCompanyIds; a null or empty array selects none.
        /// </summary>
        public void GetTransportRequestInvitees(TransportRequestModel model)
        {
            var companies = GetTransportRequestInvitees(model.Id);
            model.AvailableInviteCompanies = companies
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.SearchInviteCompanyIds != null && model.SearchInviteCompanyIds.Length > 0 && model.SearchInviteCompanyIds.Contains(x.Id),
                        Text = x.CompanyName,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Returns the companies that can still be invited: non-shipper companies, without brokers
        /// for FindWork requests, minus those with a non-deleted invitation on this request.
        /// Example: eligible ids 1, 2, 3 and 4, with an existing invitation for 2, give companies
        /// 1, 3 and 4. An id of zero or less, or an unknown request, returns an empty list.
        /// </summary>
        public IList<Company> GetTransportRequestInvitees(int transportRequestId)
        {
            if (transportRequestId <= 0)
            {
                return new List<Company>();
            }

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest == null)
            {
                return new List<Company>();
            }

            var transportRequestInviteeCompanyIds = transportRequest.TransportRequestInvitees
                                                                .Where(x => !x.IsDeleted)
                                                                .Select(x => x.InvitedCompanyId);
            // All companies are loaded into memory before the category flags are checked. Distinct
            // then uses the default equality of Company.
            var allCompanies = _companyService.GetAllCompanies()
                                              .ToList()
                                              .Where(x => !x.CompanyCategory.IsShipper)
                                              .Distinct();
            if (transportRequest.TransportRequestType == TransportRequestType.FindWork)
            {
                allCompanies = allCompanies.Where(x => !x.CompanyCategory.IsBroker);
            }

            var allCompanyIds = allCompanies.Select(x => x.Id).ToArray();
            // Except also drops duplicate ids, so each company appears once in the id array passed
            // to GetCompaniesByIds.
            int[] inviteeCompanyIds = allCompanyIds.Except(transportRequestInviteeCompanyIds).ToArray();

            var companies = _companyService.GetCompaniesByIds(inviteeCompanyIds);

            return companies;
        }

        /// <summary>
        /// Fills the destination picker and the destination type picker for one stop. A destination
        /// shows as its CustomerLocationCode and name, for example "LC1 - Depot", or just the name
        /// when the code is blank.
        /// </summary>
        public void PrepareTransportRequestDestinationModel(TransportRequestDestinationModel model)
        {
            var transportDestinations = _transportDestinationService.GetAllTransportDestinations();
            model.AvailableTransportDestinations = transportDestinations
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportDestinationId.HasValue && (model.TransportDestinationId == x.Id),
                        Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = !model.TransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Only active destination types are offered, each selected when it matches
            // TransportRequestDestinationTypeId.
            var transportRequestDestinationTypes = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(showActive: true);
            model.AvailableTransportRequestDestinationTypes = transportRequestDestinationTypes
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportRequestDestinationTypeId.HasValue && (model.TransportRequestDestinationTypeId == x.Id),
                        Text = x.DestinationType,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            model.AvailableTransportRequestDestinationTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportRequestDestinationTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Composes the loading and transport type text for a material row in lists.
        /// LoadingTypeInfo starts from the loading type description and then gets sub-type, pallet
        /// count, volume and container count appended, each after ", ". Example: loading type X
        /// with 12 pallets and no sub-type or volume gives "X, &lt;pallet label&gt;: 12". If
        /// LoadingType is null, the appends extend whatever text the model already holds.
        /// </summary>
        public void PrepareTransportRequestMaterialListModel(TransportRequestDestinationMaterial destinationMaterial, TransportRequestDestinationMaterialModel destinationMaterialModel)
        {
            if (destinationMaterial.LoadingType != null)
            {
                destinationMaterialModel.LoadingTypeInfo = destinationMaterial.LoadingType.Description;
            }

            if (destinationMaterial.SubLoadingType != null)
            {
                destinationMaterialModel.LoadingTypeInfo += $", {destinationMaterial.SubLoadingType.Description}";
            }

            if (destinationMaterial.PalletCount.HasValue && destinationMaterial.PalletCount.Value > 0)
            {
                destinationMaterialModel.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount")}: {destinationMaterial.PalletCount}";
            }
            // Because && binds tighter than ||, volume is shown in two cases: height, width and
            // length are all positive, or height is missing and a positive volume is stored.
            // Example: height 2, width 1 and length 3 show the volume line, and a null height with
            // volume 4 shows "4 m³". A height of 0 shows nothing.
            if (destinationMaterial.Height.HasValue && destinationMaterial.Height.Value > 0 && destinationMaterial.Width.HasValue && destinationMaterial.Width.Value > 0 && destinationMaterial.Length.HasValue && destinationMaterial.Length.Value > 0 || (!destinationMaterial.Height.HasValue && destinationMaterial.Volume.HasValue && destinationMaterial.Volume.Value > 0))
            {
                destinationMaterialModel.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume")}: {destinationMaterial.Volume} m³";
            }
            // Container count is appended only for the one loading type and sub-loading type id
            // pair tested here, and only when the count is positive.
            if (destinationMaterial.LoadingTypeId == 4 && destinationMaterial.SubLoadingTypeId == 14 && destinationMaterial.ContainerCount.HasValue && destinationMaterial.ContainerCount.Value > 0)
            {
                destinationMaterialModel.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount")}: {destinationMaterial.ContainerCount}";
            }

            // TransportType must be loaded here, since it is read without a null check. The
            // description is HTML-encoded before it is wrapped in italics, so it renders as text
            // rather than markup.
            destinationMaterialModel.TransportTypeInfo = destinationMaterial.TransportType.TransportTypeName;
            if (destinationMaterial.TransportType.IsDescriptionField)
            {
                destinationMaterialModel.TransportTypeInfo += $"<br /><i>{System.Web.HttpUtility.HtmlEncode(destinationMaterial.Description)}</i>";
            }
        }

        /// <summary>
        /// Prepares the material sub-form. With isListing false it applies the defaults and fills
        /// every dropdown; with isListing true it skips them. Separately, when an entity is passed,
        /// it writes the same summary text as PrepareTransportRequestMaterialListModel.
        /// </summary>
        public void PrepareTransportRequestDestinationMaterialModel(TransportRequestDestinationMaterialModel model, TransportRequestDestinationMaterial transportRequestDestinationMaterial, bool isListing = false)
        {
            if (!isListing)
            {
                // Missing group and material ids fall back to the settings defaults before the
                // lists are built. Defaults that exist in the lists therefore come out
                // preselected.
                if (!model.MaterialGroupId.HasValue)
                {
                    model.MaterialGroupId = _transportSettings.DefaultMaterialGroupId;
                }

                if (!model.MaterialId.HasValue)
                {
                    model.MaterialId = _transportSettings.DefaultMaterialId;
                }

                // Materials are listed only for the chosen group. Each shows its description, plus
                // the material number in parentheses when there is one, for example "Desc (N1)".
                if (model.MaterialGroupId.HasValue)
                {
                    var materials = _materialService.GetAllMaterials(materialGroupId: model.MaterialGroupId).ToList();
                    model.AvailableMaterials = materials
                        .Select(x =>
                        {
                            return new SelectListItem
                            {
                                Selected = model.MaterialId.HasValue && (model.MaterialId == x.Id),
                                Text = $"{x.MaterialDescription}{(!string.IsNullOrWhiteSpace(x.MaterialNumber) ? $" ({x.MaterialNumber})" : string.Empty)}",
                                Value = x.Id.ToString()
                            };
                        })
                        .ToList();

                    model.AvailableMaterials.Insert(0, new SelectListItem
                    {
                        Selected = !model.MaterialId.HasValue,
                        Text = _localizationService.GetResource("Web.Common.Choose"),
                        Value = ""
                    });
                }
                else
                {
                    // With no group, the model's existing list receives only a prompt to choose a
                    // group.
                    model.AvailableMaterials.Insert(0, new SelectListItem
                    {
                        Selected = !model.MaterialId.HasValue,
                        Text = _localizationService.GetResource("Web.Materials.Groups.Choose"),
                        Value = ""
                    });
                }

                // Material groups show their description, plus the group code in parentheses when
                // there is one, and are selected by MaterialGroupId.
                var materialGroups = _materialService.GetAllMaterialGroups().ToList();
                model.AvailableMaterialGroups = materialGroups
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.MaterialGroupId.HasValue && (model.MaterialGroupId == x.Id),
                            Text = $"{x.MaterialGroupDescription}{(!string.IsNullOrWhiteSpace(x.MaterialGroupCode) ? $" ({x.MaterialGroupCode})" : string.Empty)}",
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableMaterialGroups.Insert(0, new SelectListItem
                {
                    Selected = !model.MaterialGroupId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

                // Product groups, customers and customer destinations each follow the same
                // id-match pattern with a Choose prompt in front. Destinations reuse the
                // location-code label format of the destination picker.
                var materialProductGroups = _materialProductGroupService.GetAllMaterialProductGroups().ToList();
                model.AvailableMaterialProductGroups = materialProductGroups
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.MaterialProductGroupId.HasValue && (model.MaterialProductGroupId == x.Id),
                            Text = x.ProductGroupName,
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableMaterialProductGroups.Insert(0, new SelectListItem
                {
                    Selected = !model.MaterialProductGroupId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

                var customers = _customerService.GetAllCustomers().ToList();
                model.AvailableCustomers = customers
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.CustomerId.HasValue && (model.CustomerId == x.Id),
                            Text = x.CustomerName,
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableCustomers.Insert(0, new SelectListItem
                {
                    Selected = !model.CustomerId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

                var transportDestinations = _transportDestinationService.GetAllTransportDestinations().ToList();
                model.AvailableCustomerTransportDestinations = transportDestinations
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.CustomerTransportDestinationId.HasValue && (model.CustomerTransportDestinationId == x.Id),
                            Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableCustomerTransportDestinations.Insert(0, new SelectListItem
                {
                    Selected = !model.CustomerTransportDestinationId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

                // Loading types form a tree through ParentId, and the top-level list takes those
                // with ParentId 0. The full list is kept for the sub-type lookup below.
                var loadingTypes = _transportRequestDestinationService.GetAllLoadingTypes().ToList();
                var loadingType = loadingTypes.Where(x => x.ParentId == 0);
                model.AvailableLoadingTypes = loadingType
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.LoadingTypeId.HasValue && (model.LoadingTypeId == x.Id),
                            Text = x.Description,
                            Value = x.Id.ToString()
                        };
                    })
                    .ToList();

                model.AvailableLoadingTypes.Insert(0, new SelectListItem
                {
                    Selected = !model.LoadingTypeId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });

                // Transport types are built as TransportTypeSelectListModel, so each option also
                // carries its description-field and hazardous flags. Without an explicit id, the
                // type flagged IsDefault is selected.
                var transportTypes = _transportTypeService.GetTransportTypes();
                model.AvailableTransportTypes = transportTypes
                    .Select(x =>
                    {
                        return new TransportTypeSelectListModel
                        {
                            selected = model.TransportTypeId.HasValue ? (model.TransportTypeId == x.Id) : x.IsDefault,
                            text = x.TransportTypeName,
                            id = x.Id.ToString(),
                            isDescriptionField = x.IsDescriptionField,
                            isHazardous = x.IsHazardous
                        };
                    })
                    .ToList();

                // Sub-loading options are built only when a sub type is already set, and they sit
                // two levels down. The first child of the chosen loading type whose control is a
                // DropDownList acts as the group, and that child's children are the options.
                // Example: loading type 7 with a DropDownList child 20, whose children are 21 and
                // 22, lists 21 and 22 and selects the stored sub id.
                if (model.SubLoadingTypeId.HasValue)
                {
                    var _subLoadingType = loadingTypes.Where(x => x.ParentId == model.LoadingTypeId && x.InputControlType == InputControlType.DropDownList).FirstOrDefault();

                    if (_subLoadingType != null)
                    {
                        var subLoadingType = loadingTypes
                            .Where(x => x.ParentId == _subLoadingType.Id);
                        model.AvailableSubLoadingTypeModels = subLoadingType
                            .Select(x =>
                            {
                                return new SelectListItem
                                {
                                    Selected = model.SubLoadingTypeId.Value == x.Id,
                                    Text = x.Description,
                                    Value = x.Id.ToString()
                                };
                            })
                            .ToList();

                        // Inside this branch SubLoadingTypeId always has a value, so the prompt is
                        // never the selected entry.
                        model.AvailableSubLoadingTypeModels.Insert(0, new SelectListItem
                        {
                            Selected = !model.SubLoadingTypeId.HasValue,
                            Text = _localizationService.GetResource("Web.Common.Choose"),
                            Value = ""
                        });
                    }
                }
            }

            // Builds the same loading and transport type summary as the list method, using the
            // same volume and container rules.
            if (transportRequestDestinationMaterial != null)
            {
                if (transportRequestDestinationMaterial.LoadingType != null)
                {
                    model.LoadingTypeInfo = transportRequestDestinationMaterial.LoadingType.Description;
                }

                if (transportRequestDestinationMaterial.SubLoadingType != null)
                {
                    model.LoadingTypeInfo += $", {transportRequestDestinationMaterial.SubLoadingType.Description}";
                }

                if (transportRequestDestinationMaterial.PalletCount.HasValue && transportRequestDestinationMaterial.PalletCount.Value > 0)
                {
                    model.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.PalletCount")}: {transportRequestDestinationMaterial.PalletCount}";
                }
                if (transportRequestDestinationMaterial.Height.HasValue && transportRequestDestinationMaterial.Height.Value > 0 && transportRequestDestinationMaterial.Width.HasValue && transportRequestDestinationMaterial.Width.Value > 0 && transportRequestDestinationMaterial.Length.HasValue && transportRequestDestinationMaterial.Length.Value > 0 || (!transportRequestDestinationMaterial.Height.HasValue && transportRequestDestinationMaterial.Volume.HasValue && transportRequestDestinationMaterial.Volume.Value > 0))
                {
                    model.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.Volume")}: {transportRequestDestinationMaterial.Volume} m³";
                }
                if (transportRequestDestinationMaterial.LoadingTypeId == 4 && transportRequestDestinationMaterial.SubLoadingTypeId == 14 && transportRequestDestinationMaterial.ContainerCount.HasValue && transportRequestDestinationMaterial.ContainerCount.Value > 0)
                {
                    model.LoadingTypeInfo += $", {_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.ContainerCount")}: {transportRequestDestinationMaterial.ContainerCount}";
                }

                model.TransportTypeInfo = transportRequestDestinationMaterial.TransportType.TransportTypeName;
                if (transportRequestDestinationMaterial.TransportType.IsDescriptionField)
                {
                    model.TransportTypeInfo += $"<br /><i>{System.Web.HttpUtility.HtmlEncode(transportRequestDestinationMaterial.Description)}</i>";
                }
            }
        }

        /// <summary>
        /// Fills the watch-list filter: owner companies sorted by name, a loading country, city and
        /// town cascade, and vehicle types. Each list is headed by an All entry that is selected
        /// when its filter is empty.
        /// </summary>
        public void PrepareTransportRequestWatchListModel(TransportRequestWatchListModel model)
        {
            // Distinct uses the default equality of Company, then the list is sorted by
            // CompanyName before mapping.
            var transportRequestOwnerCompanies = _companyService.GetAllCompanies();

            model.AvailableTransportRequestOwnerCompanies = transportRequestOwnerCompanies
                .Distinct()
                .OrderBy(x => x.CompanyName)
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportRequestOwnerCompanyId.HasValue && (model.TransportRequestOwnerCompanyId == x.Id),
                        Text = x.CompanyName,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            model.AvailableTransportRequestOwnerCompanies.Insert(0, new SelectListItem
            {
                Selected = !model.TransportRequestOwnerCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            var loadingCountries = _countryService.GetAllCountries("");
            model.AvailableLoadingCountries = loadingCountries
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.LoadingCountryId.HasValue ? (model.LoadingCountryId.Value == x.Id) : x.PreSelected,
                        Text = x.CountryName,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            // Unlike the request search form, the All entry is inserted whether or not a country
            // was found. Without a country, the model's existing city list receives only All, so
            // it must be non-null.
            var firstLoadingCountry = model.AvailableLoadingCountries.FirstOrDefault(x => x.Selected);

            if (firstLoadingCountry != null && !string.IsNullOrWhiteSpace(firstLoadingCountry.Value))
            {
                var loadingCities = _cityTownService.GetAllCities(countryId: Convert.ToInt32(firstLoadingCountry.Value))
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.LoadingCityId.HasValue ? (model.LoadingCityId.Value == x.Id) : false,
                            Text = x.CityName,
                            Value = x.Id.ToString()
                        };
                    });
                model.AvailableLoadingCities = loadingCities.ToList();
            }

            model.AvailableLoadingCities.Insert(0, new SelectListItem
            {
                Selected = !model.LoadingCityId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // All has an empty value, so when it is the selected city the towns are not loaded and
            // the town list holds only All.
            var firstLoadingCity = model.AvailableLoadingCities.FirstOrDefault(x => x.Selected);

            if (firstLoadingCity != null && !string.IsNullOrWhiteSpace(firstLoadingCity.Value))
            {
                var loadingTowns = _cityTownService.GetAllTowns(cityId: Convert.ToInt32(firstLoadingCity.Value))
                    .Select(x =>
                    {
                        return new SelectListItem
                        {
                            Selected = model.LoadingTownId.HasValue ? (model.LoadingTownId.Value == x.Id) : false,
                            Text = x.TownName,
                            Value = x.Id.ToString()
                        };
                    });
                model.AvailableLoadingTowns = loadingTowns.ToList();
            }

            model.AvailableLoadingTowns.Insert(0, new SelectListItem
            {
                Selected = !model.LoadingTownId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            var transportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes();
            model.AvailableTransportVehicleTypes = transportVehicleTypes
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportVehicleTypeId.HasValue && model.TransportVehicleTypeId == x.Id,
                        Text = x.VehicleTypeDescription,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportVehicleTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
        }

        /// <summary>
        /// Fills the file type picker for the file upload sub-form, with a Choose prompt selected
        /// when no file type is set.
        /// </summary>
        public void PrepareTransportRequestFileModel(TransportRequestFileModel model)
        {
            var transportRequestFileTypes = _transportRequestService.GetAllTransportRequestFileTypes().ToList();
            model.AvailableTransportRequestFileTypes = transportRequestFileTypes
                .Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.TransportRequestFileTypeId.HasValue && (model.TransportRequestFileTypeId == x.Id),
                        Text = x.FileTypeDescription,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();


            model.AvailableTransportRequestFileTypes.Insert(0, new SelectListItem
            {
                Selected = !model.TransportRequestFileTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Inserts one invitation for each id that resolves to a company and notifies that
        /// company's users, and returns how many were notified. Unknown ids are skipped. A repeated
        /// id is inserted again, because nothing here checks for existing invitations.
        /// </summary>
        public int InsertTransportRequestInviteesHelper(TransportRequest transportRequest, int[] companyIds)
        {
            var insertedCount = 0;

            var companyNames = new List<string>();
            for (int i = 0; i < companyIds.Length; i++)
            {
                var invitedTransportBroker = _companyService.GetCompanyById(companyIds[i]);
                if (invitedTransportBroker != null)
                {
                    var invitee = new TransportRequestInvitee()
                    {
                        InvitedCompanyId = companyIds[i],
                        TransportRequestId = transportRequest.Id,
                        InvitedByUserId = _workContext.CurrentUser.Id,
                        InvitationDate = DateTime.Now,
                        IsDeleted = false
                    };
                    _transportRequestService.InsertTransportRequestInvitee(invitee);
                    companyNames.Add(invitedTransportBroker.CompanyName);

                    // When the project start date lies in the future, the invitation is still
                    // saved and its name kept for the log, but no message is sent and
                    // insertedCount is not raised. Example: ids 5 and 6 with a future start date
                    // save two rows, return 0 and write no activity entry.
                    if (transportRequest.ProjectStartDate.HasValue && transportRequest.ProjectStartDate > DateTime.Now)
                    {
                        continue;
                    }

                    // send user message
                    var recipientUserIds = invitedTransportBroker.CompanyUsers.Where(x => !x.IsDeleted && x.IsActive && (x.IsCompanyAdministrator() || x.IsCompanyEmployee())).Select(x => x.Id).Distinct().ToArray();
                    // The message body fills the localized template with the sender's full name,
                    // the sender's company name and the request number, in that order.
                    _userMessageService.SendMessage(messageSubject: string.Empty,
                                                    messageBody: string.Format(_localizationService.GetResource("Web.TransportRequests.Invitees.Insert.UserMessage"), _workContext.CurrentUser.GetFullName(), _workContext.CurrentUser.Company.CompanyName, transportRequest.TransportRequestNumber),
                                                    senderUserId: _workContext.CurrentUser.Id,
                                                    transportRequestId: transportRequest.Id, receiverUserIds: recipientUserIds);

                    insertedCount++;
                }

            }

            // One activity entry covers the whole batch and lists every saved company name,
            // including those not notified. It is written only if at least one message went out.
            if (insertedCount > 0)
            {
                _userActivityService.InsertActivity(CaldeTec.Core.Domain.Logging.SystemActivityLogTypes.TransportRequestInviteeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequests.Invitees.Insert"), transportRequest.TransportRequestNumber, string.Join(", ", companyNames));
            }

            return insertedCount;
        }

        #endregion
    }
}
