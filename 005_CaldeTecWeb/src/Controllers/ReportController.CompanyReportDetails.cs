/*
 * Serves the detail pages of the customer company report. Two view actions build a
 * CustomerCompanyReportDetailModel holding only the date range and carrier flag, and a POST grid
 * action for each returns paged JSON rows of transport requests or transport orders. A carrier
 * value of 1 switches each list from items owned by the current user's company to those where that
 * company is the carrier, found through accepted biddings for requests or the carrier company for
 * orders. Every action first requires one of two customer-report permissions. The loading detail
 * action resolves optional country, city and destination ids to display names and falls back to
 * the loading report when an id does not resolve.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Security;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Common;
using CaldeTec.Services.Users;
using CaldeTec.Services.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Logging;
using CaldeTec.Services.ExportImport;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region methods

        public ActionResult CR_CustomerCompanyReportDetailTransportRequests(DateTime? from, DateTime? to, int? carrier)
        {
            // Either permission is enough; only when both are missing is the access-denied view
            // returned.
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2)))
                return AccessDeniedView();

            // No rows are loaded here; the grid fills itself from
            // CustomerCompanyReportDetailTransportRequestsList, which takes the same from, to and
            // carrier values.
            CustomerCompanyReportDetailModel model = new CustomerCompanyReportDetailModel()
            {
                Title = _localizationService.GetResource("Web.TransportRequests"),
                DateFrom = from,
                DateTo = to,
                Carrier = carrier
            };

            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerCompanyReportDetailTransportRequestsList(GridCommand command, DateTime? from, DateTime? to, int? carrier)
        {
            // A grid call gets a text message with the two permission names formatted into the
            // localized resource, not a page.
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2)))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            // These locals only give names to the long positional argument list below; every other
            // filter is passed as null or false, so the query is driven by the user's company, the
            // creation date range, the current user and the page.
            int? transportRequestStatus = null;
            TransportRequestType? transportRequestType = null;
            DateTime? transportRequestCreateDateFrom = null;
            DateTime? transportRequestCreateDateTo = null;
            bool active = false;
            bool published = false;
            int? transportRequestId = null;
            decimal? fromWeightInTons = null;
            decimal? toWeightInTons = null;
            decimal? fromVolumeInM3 = null;
            decimal? toVolumeInM3 = null;
            bool? isFTL = null;
            int? unitOfMeasureId = null;
            int? bodyTypeId = null;
            string transportRequestCustomerInstructions = null;
            int? companyId = null;
            bool? loadingFixed = null;
            bool? unloadingFixed = null;
            int? countryId = null;
            DateTime? plannedLoadingDateTimeFrom = null;
            DateTime? plannedLoadingDateTimeTo = null;
            int? loadingDestinationId = null;
            int? unloadingDestinationId = null;
            int? transportRequestContactPersonId = null;
            bool allowToEdit = false;
            // GridCommand.Page starts at 1 while the service takes a zero-based index, so page 3
            // becomes index 2; from and to fill the slots that follow the planned loading range.
            var transportRequests = _transportRequestService.GetAllTransportRequests(_workContext.CurrentUser.CompanyId, transportRequestStatus, transportRequestType, transportRequestCreateDateFrom, transportRequestCreateDateTo, active, published, transportRequestId, fromWeightInTons, toWeightInTons, fromVolumeInM3, toVolumeInM3, isFTL, unitOfMeasureId, bodyTypeId, transportRequestCustomerInstructions, companyId, loadingFixed, unloadingFixed, countryId, plannedLoadingDateTimeFrom, plannedLoadingDateTimeTo, from, to, _workContext.CurrentUser, loadingDestinationId, unloadingDestinationId, transportRequestContactPersonId, allowToEdit, command.Page - 1, command.PageSize);

            // With carrier equal to 1 the result above is replaced, although that first query
            // still runs; a null or any other value keeps the owner-company list.
            if (carrier.HasValue && carrier.Value == 1)
            {
                // The accepted status is chosen by its flag, taking the first match, rather than
                // by a fixed id.
                var transportRequestBiddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(isBiddingAccepted: true).FirstOrDefault();
                // Biddings placed by the current company with the accepted status are mapped to
                // their requests and filtered in memory by creation date, inclusive at both ends
                // with a missing bound ignored, and the resulting list is then paged with the same
                // zero-based index and page size.
                transportRequests = new PagedList<TransportRequest>(_transportRequestBiddingService.GetAllTransportRequestBiddings(biddingCompanyId: _workContext.CurrentUser.CompanyId, transportRequestBiddingStatusId: transportRequestBiddingStatus.Id)
                    .Select(x => x.TransportRequest).Where(x => (!from.HasValue || x.TransportRequestCreateDate >= from) && (!to.HasValue || x.TransportRequestCreateDate <= to)).ToList(), command.Page - 1, command.PageSize);

            }
            // Data is a deferred Select, so the mapping and the per-row flags below are computed
            // when the JSON is written; Total gives the grid its pager count.
            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = transportRequests.Select(x =>
                {
                    var model = x.ToModel<TransportRequest, TransportRequestModel>();
                    // A request counts as expired once either its expiry date or its planned
                    // loading time lies before the server's local time; for example, with no
                    // expiry date and planned loading yesterday, IsExpired is true.
                    model.IsExpired = (x.TransportRequestExpireDate.HasValue && x.TransportRequestExpireDate.Value < DateTime.Now) || (x.PlannedLoadingDateTime.HasValue && x.PlannedLoadingDateTime.Value < DateTime.Now) ? true : false;
                    model.IsCancelled = x.TransportRequestStatus.IsCancelled;

                    // For direct orders, IsAccepted means some bidding carries a status flagged as
                    // accepted; for every other request type it means some bidding has the status
                    // found by the lookup below.
                    if (x.TransportRequestType == TransportRequestType.DirectOrder)
                    {
                        var _transportRequestBiddingAccepted = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatus.IsBiddingAccepted == true);
                        model.IsAccepted = (_transportRequestBiddingAccepted != null) ? true : false;
                    }
                    else
                    {
                        // This lookup runs once for every row in the projection; the positional
                        // flags pick the status, and the first match is compared by Id.
                        var _trbInvitedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, false, true, false, false, false, false, true).FirstOrDefault();

                        var _transportRequestBiddingInvited = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatusId == _trbInvitedStatus.Id);
                        model.IsAccepted = (_transportRequestBiddingInvited != null) ? true : false;
                    }

                    return model;
                }),
                Total = transportRequests.TotalCount
            };
            // Json returns the GridModel to the grid's custom binding, which pages on the server.
            return Json(gridModel);
        }

        public ActionResult CR_CustomerCompanyReportDetailTransportOrders(DateTime? from, DateTime? to, int? carrier)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2)))
                return AccessDeniedView();

            
            CustomerCompanyReportDetailModel model = new CustomerCompanyReportDetailModel()
            {
                Title = _localizationService.GetResource("Web.TransportOrders"),
                DateFrom = from,
                DateTo = to,
                Carrier = carrier
            };

            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerCompanyReportDetailTransportOrdersList(GridCommand command, DateTime? from, DateTime? to, int? carrier)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2)))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            // Orders of the user's own company within the order date range, with the same
            // conversion from the 1-based grid page to the zero-based index.
            var transportOrders = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: from, transportOrderDateTo: to, pageIndex: command.Page - 1, pageSize: command.PageSize);
            
            if (carrier.HasValue && carrier.Value == 1)
            {
                // For carrier 1 the same filters are applied with the company as carrier, and the
                // owner-company result is discarded.
                transportOrders = _transportOrderService.GetAllTransportOrders(carrierCompanyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: from, transportOrderDateTo: to, pageIndex: command.Page - 1, pageSize: command.PageSize);
            }

            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x =>
                {
                    // Orders are mapped as they are, with no computed flags, unlike the request
                    // rows.
                    var model = x.ToModel<TransportOrder, TransportOrderModel>();
                    return model;
                }),
                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Each filter id that is given is checked in order: country, city, loading, unloading. The
        /// first one that is not found stops the action.
        /// </summary>
        public ActionResult CR_LoadingReportDetail(int? countryId, int? cityId, int? loadingId, int? unloadingId, DateTime? from, DateTime? to)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2)))
                return AccessDeniedView();

            // An id that is not given leaves its name empty, so the model still shows the other
            // filters.
            string Country = string.Empty;
            if (countryId.HasValue)
            {
                var country = _countryService.GetCountryById(countryId.Value);
                if (country == null)
                {
                    // On a failed lookup the error notification is queued and the result of
                    // CR_LoadingReport is returned directly in place of this view.
                    ErrorNotification(_localizationService.GetResource("Web.Countries.NotFound"), true);
                    return CR_LoadingReport();
                }
                Country = country.CountryName;
            }

            string City = string.Empty;
            if (cityId.HasValue)
            {
                var city = _cityTownService.GetCityById(cityId.Value);
                if (city == null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.Cities.NotFound"), true);
                    return CR_LoadingReport();
                }
                City = city.CityName;
            }

            string Loading = string.Empty;
            if (loadingId.HasValue)
            {
                // The nullable id is cast only after HasValue has been checked, so the cast cannot
                // meet a null.
                var loadingName = _transportDestinationService.GetTransportDestinationById((int)loadingId);
                if (loadingName == null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"), true);
                    return CR_LoadingReport();
                }
                // The label combines destination, city and country, for example "Depot A (CityX /
                // CountryY)".
                Loading = string.Format("{0} ({1} / {2})", loadingName.DestinationName, loadingName.City.CityName, loadingName.Country.CountryName);
            }

            string Unloading = string.Empty;
            if (unloadingId.HasValue)
            {
                var unloadingName = _transportDestinationService.GetTransportDestinationById((int)unloadingId);
                if (unloadingName == null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"), true);
                    return CR_LoadingReport();
                }
                // Unloading uses the same label format as loading and falls back the same way when
                // the destination is not found.
                Unloading = string.Format("{0} ({1} / {2})", unloadingName.DestinationName, unloadingName.City.CityName, unloadingName.Country.CountryName);
            }

            // Ids are kept beside their display names, so the view can show the chosen filters and
            // also pass the raw values on.
            CustomerLoadingReportDetailModel model = new CustomerLoadingReportDetailModel()
            {
                CountryId = countryId,
                CountryName = Country,
                CityId = cityId,
                CityName = City,
                LoadingId = loadingId,
                LoadingInfo = Loading,
                UnloadingId = unloadingId,
                UnloadingInfo = Unloading,
                DateFrom = from,
                DateTo = to
            };

            return View(model);
        }
       
        #endregion
    }
}
