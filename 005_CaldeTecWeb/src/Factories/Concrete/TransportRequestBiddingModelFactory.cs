/*
 * Builds the dropdown lists and display fields for transport request bid views: one bid's form or
 * listing row, and the search filters of the bid list. Data comes from the injected services (bid
 * statuses, currencies, company users, localized texts) and from two settings objects that set the
 * default currency, the revise limit and company-name masking. PrepareTransportRequestBiddingModel
 * changes the model it is given in place and passes the nested request model to
 * ITransportRequestModelFactory before reading that nested model's company name and hide flag.
 * PrepareTransportRequestBiddingListModel only fills filter lists and marks the current search
 * values as selected.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportRequestBiddings;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Holds no state beyond its injected dependencies; both methods return nothing and write their
    /// results into the model passed in.
    /// </summary>
    public class TransportRequestBiddingModelFactory : ITransportRequestBiddingModelFactory
    {
        #region Fields

        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly IUserService _userService;
        private readonly ICurrencyService _currencyService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Fills the nested TransportRequestModel; the masking step at the end of
        /// PrepareTransportRequestBiddingModel reads what it produced.
        /// </summary>
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly IStringHelper _stringHelper;
        /// <summary>
        /// Only PrimaryStoreCurrencyId is read, as the preselected currency when the model has
        /// none.
        /// </summary>
        private readonly CurrencySettings _currencySettings;
        /// <summary>
        /// Supplies MaxBidReviseCount for the revise limit and HideBiddingCompanyNames for masking
        /// the bidder's name.
        /// </summary>
        private readonly TransportSettings _transportSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores each dependency as given; nothing here checks for null.
        /// </summary>
        public TransportRequestBiddingModelFactory(ITransportRequestBiddingService transportRequestBiddingService,
                                                   IUserService userService,
                                                   ICurrencyService currencyService,
                                                   ILocalizationService localizationService,
                                                   IWorkContext workContext,
                                                   ITransportRequestModelFactory transportRequestModelFactory,
                                                   IStringHelper stringHelper,
                                                   CurrencySettings currencySettings,
                                                   TransportSettings transportSettings)
        {
            this._transportRequestBiddingService = transportRequestBiddingService;
            this._userService = userService;
            this._currencyService = currencyService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._transportRequestModelFactory = transportRequestModelFactory;
            this._stringHelper = stringHelper;
            this._currencySettings = currencySettings;
            this._transportSettings = transportSettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// With isListing true the dropdowns and the copy from transportRequest are skipped, but
        /// the status CSS class, revise flag and name masking still run.
        /// model.TransportRequestBiddingStatusModel and _workContext.CurrentUser are read on every
        /// call and must not be null.
        /// </summary>
        public void PrepareTransportRequestBiddingModel(TransportRequestBiddingModel model,
                                                        TransportRequest transportRequest,
                                                        bool isListing = false)
        {
            if (!isListing)
            {
                // ToList copies the enum's select items into a list so the placeholder can be
                // inserted at index 0.
                model.AvailableTransportRequestBiddingTypes = TransportRequestBiddingType.IsPerRound.ToSelectList(true)
                                                                                         .ToList();

                // The placeholder has an empty value and is selected only when no bidding type id
                // is set; the other items keep the Selected state that ToSelectList gave them.
                model.AvailableTransportRequestBiddingTypes.Insert(0,
                                                                   new SelectListItem()
                                                                   {
                                                                       Selected = !model.TransportRequestBiddingTypeId.HasValue,
                                                                       Text = _localizationService.GetResource("Web.Common.Choose"),
                                                                       Value = ""
                                                                   });

                List<TransportRequestBiddingStatus> availableBiddingStatuses = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus()
                                                                                                              .ToList();

                // An item is selected only when the model already holds a status id equal to that
                // status's Id.
                model.AvailableTransportRequestBiddingStatuses = availableBiddingStatuses.Select(x =>
                {
                    return new SelectListItem()
                    {
                        Selected = model.TransportRequestBiddingStatusId.HasValue && model.TransportRequestBiddingStatusId == x.Id,
                        Text = x.BiddingStatusDescription,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

                model.AvailableTransportRequestBiddingStatuses.Insert(0,
                                                                      new SelectListItem()
                                                                      {
                                                                          Selected = !model.TransportRequestBiddingStatusId.HasValue,
                                                                          Text = _localizationService.GetResource("Web.Common.Choose"),
                                                                          Value = ""
                                                                      });

                List<Currency> availableCurrencies = _currencyService.GetAllCurrencies().ToList();

                // With no CurrencyId, the primary store currency is preselected: if
                // PrimaryStoreCurrencyId is 2 and CurrencyId is null, the currency with Id 2 gets
                // Selected = true.
                model.AvailableCurrencies = availableCurrencies.Select(x =>
                {
                    return new SelectListItem()
                    {
                        Selected = !model.CurrencyId.HasValue ? _currencySettings.PrimaryStoreCurrencyId == x.Id : model.CurrencyId == x.Id,
                        Text = x.CurrencyCode,
                        Value = x.Id.ToString()
                    };
                })
                .ToList();

                // When CurrencyId is null this placeholder is also marked Selected, so two items
                // carry Selected = true at once.
                model.AvailableCurrencies.Insert(0,
                                                 new SelectListItem()
                                                 {
                                                     Selected = !model.CurrencyId.HasValue,
                                                     Text = _localizationService.GetResource("Web.Common.Choose"),
                                                     Value = ""
                                                 });

                // Without a request the model keeps its existing request id, number, type and
                // option flags, and the nested request model is not filled.
                if (transportRequest != null)
                {
                    model.TransportRequestId = transportRequest.Id;
                    model.TransportRequestNumber = transportRequest.TransportRequestNumber;
                    model.TransportRequestBiddingType = transportRequest.TransportRequestBiddingType;

                    if (transportRequest.TransportRequestBiddingType.HasValue)
                    {
                        // When the request has no bidding type, TransportRequestBiddingTypeName is
                        // left as it was.
                        model.TransportRequestBiddingTypeName = transportRequest.TransportRequestBiddingType.Value.GetLocalizedEnum(_localizationService, _workContext);
                    }

                    model.HasStopoverCost = transportRequest.HasStopoverCost;
                    model.HasAccommodationCost = transportRequest.HasAccommodationCost;
                    // The request's tonnage-per-vehicle guarantee flag feeds the model's
                    // HasGuaranteeRequest.
                    model.HasGuaranteeRequest = transportRequest.HasGuarenteeOfTonnagePerVehicle;
                    model.HasFinancialLiabilityInsurance = transportRequest.HasFinancialLiabilityInsurance;

                    // Must run before the masking step below, which reads CompanyName and
                    // HideCompanyName from this nested model.
                    _transportRequestModelFactory.PrepareTransportRequestModel(model.TransportRequestModel, transportRequest);
                }
            }

            // The checks run in a fixed order (accepted, denied, revised, cancelled) and the first
            // true flag wins, so a bid flagged both accepted and revised gets "bg-success"; with
            // no flag set it stays "bg-slate".
            model.TransportRequestBiddingStatusCssClass = "bg-slate";

            if (model.TransportRequestBiddingStatusModel.IsBiddingAccepted)
            {
                model.TransportRequestBiddingStatusCssClass = "bg-success";
            }
            else if (model.TransportRequestBiddingStatusModel.IsBiddingDenied)
            {
                model.TransportRequestBiddingStatusCssClass = "bg-danger";
            }
            else if (model.TransportRequestBiddingStatusModel.IsBiddingRevised)
            {
                model.TransportRequestBiddingStatusCssClass = "bg-warning";
            }
            else if (model.TransportRequestBiddingStatusModel.IsBiddingCancelled)
            {
                model.TransportRequestBiddingStatusCssClass = "bg-grey-600";
            }

            // A MaxBidReviseCount of zero or less means no limit. With a limit of 3, RevisedCount
            // 2 stays revisable and RevisedCount 3 does not.
            model.IsRevisable = true;

            if (this._transportSettings.MaxBidReviseCount > 0 &&
                model.RevisedCount >= this._transportSettings.MaxBidReviseCount)
            {
                model.IsRevisable = false;
            }

            // Blank or null bidder names are left untouched; how the name is masked is up to
            // IStringHelper.
            if (this._transportSettings.HideBiddingCompanyNames &&
                !string.IsNullOrWhiteSpace(model.BiddingCompanyName))
            {
                model.BiddingCompanyName = _stringHelper.HideCompanyName(model.BiddingCompanyName);
            }

            // A type name of exactly "0" is shown as an empty string.
            if (model.TransportRequestBiddingTypeName == "0")
            {
                model.TransportRequestBiddingTypeName = "";
            }

            // Every caller must have a current user, since this dereferences CurrentUser with no
            // null check.
            bool IsSystemAdmin = _workContext.CurrentUser.IsSystemAdmin();

            // The requesting company's name is masked only when a request is given and all four hold: the viewer is not a
            // system admin, the viewer's company differs from the request's company, the bid is
            // not yet accepted, and the request model asks for the name to be hidden. Once a bid
            // is accepted, the bidder sees the real name.
            if (!IsSystemAdmin &&
                transportRequest != null &&
                transportRequest.CompanyId != _workContext.CurrentUser.CompanyId &&
                !model.TransportRequestBiddingStatusModel.IsBiddingAccepted &&
                model.TransportRequestModel.HideCompanyName)
            {
                // Replaces the nested model's company name in place, so any later reader of this
                // model sees only the masked value.
                model.TransportRequestModel.CompanyName = _stringHelper.HideCompanyName(model.TransportRequestModel.CompanyName);
            }
        }

        /// <summary>
        /// Each filter list marks the model's current search value as selected, so the filter form
        /// redisplays the user's last choices.
        /// </summary>
        public void PrepareTransportRequestBiddingListModel(TransportRequestBiddingListModel model)
        {
            // Only active users of the current user's company are listed, however many the
            // returned paged list holds.
            IPagedList<User> availableCompanyUsers = _userService.GetAllUsers(_workContext.CurrentUser.CompanyId, showActiveUsers: true);

            model.AvailableCompanyUsers = availableCompanyUsers.Select(x =>
            {
                return new SelectListItem()
                {
                    Selected = model.SearchBiddingUserId.HasValue && model.SearchBiddingUserId == x.Id,
                    Text = x.GetFullName(),
                    Value = x.Id.ToString()
                };
            }).ToList();

            // The "All" entry has an empty value and is selected when no bidding user filter is
            // set.
            model.AvailableCompanyUsers.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchBiddingUserId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // The enum items are rebuilt instead of used directly so that Selected follows the
            // search value, not whatever ToSelectList set.
            IEnumerable<SelectListItem> availableBiddingTypes = TransportRequestBiddingType.IsPerRound.ToSelectList(true);

            model.AvailableBiddingTypes = availableBiddingTypes.Select(x =>
            {
                return new SelectListItem()
                {
                    Selected = model.SearchBiddingTypeId.HasValue && model.SearchBiddingTypeId.Value.ToString() == x.Value,
                    Text = x.Text,
                    Value = x.Value
                };
            }).ToList();

            // Selected when no bidding type filter is set, in the same way as the user filter's
            // "All" entry.
            model.AvailableBiddingTypes.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchBiddingTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // This filter is three-state and encoded as a number instead of a nullable: -1 means
            // all, 1 means has the cost, 0 means has not. Any other search value leaves all three
            // unselected.
            model.AvailableHasStopoverCost = new List<SelectListItem>()
            {
                new SelectListItem()
                    {
                        Selected = model.SearchHasStopoverCost == -1,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = "-1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasStopoverCost == 1,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasStopoverCost"),
                        Value = "1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasStopoverCost == 0,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasNotStopoverCost"),
                        Value = "0"
                    }
            };

            // Uses the same -1/1/0 encoding as the stopover cost filter, here for financial
            // liability insurance.
            model.AvailableHasFinancialLiabilityInsurance = new List<SelectListItem>()
            {
                new SelectListItem()
                    {
                        Selected = model.SearchHasFinancialLiabilityInsurance == -1,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = "-1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasFinancialLiabilityInsurance == 1,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasFinancialLiabilityInsurance"),
                        Value = "1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasFinancialLiabilityInsurance == 0,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasNotFinancialLiabilityInsurance"),
                        Value = "0"
                    }
            };

            // The sequence is enumerated once, by the ToList after the Select below.
            IEnumerable<TransportRequestBiddingStatus> availableBiddingStatuses = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus();
            
            model.AvailableBiddingStatuses = availableBiddingStatuses.Select(x =>
            {
                return new SelectListItem()
                {
                    Selected = model.SearchBiddingStatusId.HasValue && model.SearchBiddingStatusId == x.Id,
                    Text = x.BiddingStatusDescription,
                    Value = x.Id.ToString()
                };
            })
            .ToList();

            // The "All" entry has an empty value and is selected only when no status filter is
            // set.
            model.AvailableBiddingStatuses.Insert(0,
                                                  new SelectListItem()
                                                  {
                                                      Selected = !model.SearchBiddingStatusId.HasValue,
                                                      Text = _localizationService.GetResource("Web.Common.All"),
                                                      Value = ""
                                                  });

            // Accommodation cost uses the same -1/1/0 three-state encoding as the stopover filter.
            model.AvailableHasAccommodationCost = new List<SelectListItem>()
            {
                new SelectListItem()
                    {
                        Selected = model.SearchHasAccommodationCost == -1,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = "-1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasAccommodationCost == 1,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasAccommodationCost"),
                        Value = "1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasAccommodationCost == 0,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasNotAccommodationCost"),
                        Value = "0"
                    }
            };

            // The guarantee request filter follows the same -1/1/0 scheme and is the last list
            // filled here.
            model.AvailableHasGuaranteeRequest = new List<SelectListItem>()
            {
                new SelectListItem()
                    {
                        Selected = model.SearchHasGuaranteeRequest == -1,
                        Text = _localizationService.GetResource("Web.Common.All"),
                        Value = "-1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasGuaranteeRequest == 1,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasGuaranteeRequest"),
                        Value = "1"
                    },
                    new SelectListItem()
                    {
                        Selected = model.SearchHasGuaranteeRequest == 0,
                        Text = _localizationService.GetResource("Web.TransportRequests.Biddings.HasNotGuaranteeRequest"),
                        Value = "0"
                    }
            };
        }

        #endregion
    }
}
