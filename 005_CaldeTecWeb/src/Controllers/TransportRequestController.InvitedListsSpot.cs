/*
 * Serves three screens of the transport request controller: the company's own requests grid with a
 * jump-by-number form, the invited list with per-status counts and its grid, and the two-step
 * creation of a spot request. The grid actions return JSON for a custom-bound Telerik grid and
 * turn the grid's one-based page number into the zero-based pageIndex the services take. Each
 * action checks a permission first and scopes its queries or ownership checks to the current
 * user's company. Spot creation runs in order: CreateTemporarySpot inserts a temporary request and
 * redirects to CreateSpot, which accepts only temporary requests owned by the user's company.
 */
using Melritor.Observer;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportRequests;
using Telerik.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System;
using CaldeTec.Core;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Messages;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Common;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        #region MyRequests

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestMyRequestsList(GridCommand command, TransportRequestListModel model)
        {
            // A failed check returns plain text content instead of an access-denied view because
            // the caller is the grid's Ajax request; the permission name fills the placeholder in
            // the localized resource.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageMyTransportRequests)));

            // Looked up once, before the rows are mapped, so every row reuses the same status; it
            // is the first status the unfiltered lookup returns, and its Id is what non-spot rows
            // are compared against below.
            var _trbInvitedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(pageIndex: 0, pageSize: int.MaxValue).FirstOrDefault();

            // The query is limited to the current user's company, and the type filter is cast from
            // the nullable search id only when one was chosen, otherwise null is passed. Grid page
            // 1 becomes pageIndex 0.
            var transportRequests = _transportRequestService.GetAllTransportRequests(ownerCompanyId: _workContext.CurrentUser.CompanyId, transportRequestType: model.SearchTransportRequestTypeId != null ? (TransportRequestType)model.SearchTransportRequestTypeId : null, transportRequestStatusId: model.SearchTransportRequestStatusId,
                transportRequestExpireDateFrom: model.SearchTransportRequestExpireDateFrom, transportRequestExpireDateTo: model.SearchTransportRequestExpireDateTo, countryId: model.SearchCountryId, cityId: model.SearchCityId, townId: model.SearchTownId,
                pageIndex: command.Page - 1, pageSize: command.PageSize, totalTransportVolumeFrom: model.SearchTotalTransportVolumeFrom, totalTransportVolumeTo: model.SearchTotalTransportVolumeTo, totalTransportWeightFrom: model.SearchTotalTransportWeightFrom, totalTransportWeightTo: model.SearchTotalTransportWeightTo, plannedLoadingDateFrom: model.SearchPlannedLoadingDateTimeFrom, plannedLodingDateTo: model.SearchPlannedLoadingDateTimeTo, transportVehicleTypeId: model.SearchTransportVehicleTypeId, transportVehicleBoxTypeId: model.SearchTransportVehicleBoxTypeId, currentUser: _workContext.CurrentUser);

            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = transportRequests.Select(x =>
                {
                    var transportRequestModelMyRequestsList = x.ToModel<TransportRequest, TransportRequestModel>();

                    // A row is expired when either date lies before the server's local clock, so
                    // an expire date of tomorrow with a planned loading time of yesterday still
                    // counts as expired; a request with neither date is never expired.
                    transportRequestModelMyRequestsList.IsExpired = ((x.TransportRequestExpireDate.HasValue && x.TransportRequestExpireDate.Value < DateTime.Now) || (x.PlannedLoadingDateTime.HasValue && x.PlannedLoadingDateTime.Value < DateTime.Now));
                    transportRequestModelMyRequestsList.IsCancelled = x.TransportRequestStatus.IsCancelled;

                    // Spot requests count as accepted once any bidding has a status flagged
                    // IsBiddingAccepted; other request types count as accepted once any bidding
                    // carries the status fetched before the query.
                    if (x.TransportRequestType == TransportRequestType.Spot)
                        transportRequestModelMyRequestsList.IsAccepted = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatus.IsBiddingAccepted) != null;
                    else
                        transportRequestModelMyRequestsList.IsAccepted = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatusId == _trbInvitedStatus.Id) != null;
                    return transportRequestModelMyRequestsList;
                }),
                Total = transportRequests.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// This POST handles the MyRequests form only when the submitted form carries the value
        /// named in FormValueRequired.
        /// </summary>
        [HttpPost, ActionName("MyRequests")]
        [FormValueRequired("go-to-my-request-by-number")]
        public ActionResult GoToMyRequest(TransportRequestListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return AccessDeniedView();

            var transportRequest = _transportRequestService.GetTransportRequestByNumber(model.SearchTransportRequestNumber);
            // An unknown number falls back to the MyRequests list view.
            if (transportRequest == null)
                return MyRequests();

            // A request owned by another company also falls back to the list, so it gives the same
            // result as a number that does not exist.
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return MyRequests();

            return RedirectToAction("Detail", new { id = transportRequest.Id });
        }


        #endregion 

        #region InvitedList

        public ActionResult InvitedList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests))
                return AccessDeniedView();

            var model = new TransportRequestListModel();

            _transportRequestModelFactory.PrepareTransportRequestListModel(model);

            // Every status returned here gets an entry in the count list, even when no request has
            // it.
            var transportRequestAllStatuses = _transportRequestService.GetAllTransportRequestStatus(null, null, null, null, true, 0, int.MaxValue);
            // Uses the same company, temporary and targeting-category scope as the invited grid,
            // but none of the grid's search filters.
            var transportRequestCreateedInvitedList = _transportRequestService.GetAllTransportRequests(
                ownerCompanyId: _workContext.CurrentUser.CompanyId, showTemporary: true, targetingCategoryId: _workContext.CurrentUser.Company.CompanyCategoryId, currentUser: _workContext.CurrentUser);

            // Counts are made in memory over the fetched requests; with statuses A, B and C and
            // requests in A, A and B, the list holds A 2, B 1 and C 0.
            foreach (var _status in transportRequestAllStatuses)
                model.CountListByStatus.Add(new KeyValuePair<TransportRequestStatus, int>(_status, transportRequestCreateedInvitedList.Where(x => x.TransportRequestStatusId == _status.Id).Count()));
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestInvitedList(GridCommand command, TransportRequestListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageTransportRequests)));

            var allTransportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, null, null, null, true, 0, int.MaxValue);
            // The first destination type from this lookup is used as the loading type, while the
            // next lookup adds isUnloadingDestination to pick the unloading type; both Ids go to
            // the factory for every row.
            var _loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(showActive: false, pageIndex: 0, pageSize: int.MaxValue).FirstOrDefault();
            var _unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(showActive: false, isUnloadingDestination: true, pageIndex: 0, pageSize: int.MaxValue).FirstOrDefault(); ;
            // Takes the same search filters as the own-requests grid, plus showTemporary and the
            // targeting category of the user's company.
            var transportRequests = _transportRequestService.GetAllTransportRequests(
                transportRequestType: model.SearchTransportRequestTypeId != null ? (TransportRequestType)model.SearchTransportRequestTypeId : null, transportRequestStatusId: model.SearchTransportRequestStatusId,
                transportRequestExpireDateFrom: model.SearchTransportRequestExpireDateFrom, transportRequestExpireDateTo: model.SearchTransportRequestExpireDateTo, ownerCompanyId: _workContext.CurrentUser.CompanyId, countryId: model.SearchCountryId, cityId: model.SearchCityId, townId: model.SearchTownId, pageIndex: command.Page - 1, pageSize: command.PageSize, totalTransportVolumeFrom: model.SearchTotalTransportVolumeFrom, totalTransportVolumeTo: model.SearchTotalTransportVolumeTo, totalTransportWeightFrom: model.SearchTotalTransportWeightFrom, totalTransportWeightTo: model.SearchTotalTransportWeightTo, plannedLoadingDateFrom: model.SearchPlannedLoadingDateTimeFrom, plannedLodingDateTo: model.SearchPlannedLoadingDateTimeTo, transportVehicleTypeId: model.SearchTransportVehicleTypeId, transportVehicleBoxTypeId: model.SearchTransportVehicleBoxTypeId, showTemporary: true, targetingCategoryId: _workContext.CurrentUser.Company.CompanyCategoryId, currentUser: _workContext.CurrentUser);

            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = transportRequests.Select(x =>
                {
                    var transportRequestModelList = x.ToModel<TransportRequest, TransportRequestModel>();
                    // The factory fills the list-only fields of the mapped row, using the two
                    // destination type Ids to tell loading points from unloading points.
                    _transportRequestModelFactory.PrepareTransportRequestModelForList(transportRequestModelList, x, _loadingType.Id, _unloadingType.Id);
                    return transportRequestModelList;
                }),
                Total = transportRequests.TotalCount
            };

            return Json(gridModel);
        }

        #endregion

        #region Import

        /// <summary>
        /// Create temporary spot transport request.
        /// </summary>
        public ActionResult CreateTemporarySpot()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateSpotTransportRequest))
                return AccessDeniedView();

            // A user without a company cannot own a request; the error is kept for the next
            // request so it shows after the redirect.
            if (!_workContext.CurrentUser.CompanyId.HasValue)
            {
                ErrorNotification(_localizationService.GetResource("Web.Common.UserHasNoCompany"), persistForTheNextRequest: true);
                return RedirectToRoute("HomePage");
            }

            // The first active order status is the one whose orders are counted against the
            // company's credits.
            var newStatusForTemporaryOrder = _transportOrderStatusService.GetAllTransportOrderStatus(showActive: true).FirstOrDefault();

            //count the company's orders in the first non-system status.
            var orderTotal = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, transportOrderStatusId: newStatusForTemporaryOrder.Id).TotalCount;

            // Credits must cover every counted order plus the new one: with 3 counted orders and
            // 10 credits per order the company needs at least 40, so 39 is rejected.
            if (_workContext.CurrentUser.Company.CurrentCredits < (orderTotal * _transportSettings.CreditsPerOrder) + _transportSettings.CreditsPerOrder)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Create.NotEnoughCredits"), persistForTheNextRequest: true);
                // Along with the on-screen error, a notification mail is sent in the user's
                // working language.
                _workflowMessageService.SendNotEnoughCreditsMailForTransportRequest(_workContext.WorkingLanguage.Id);
                return RedirectToRoute("HomePage");
            }

            // The first status returned by this lookup becomes the request's starting status.
            var _transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, true, null, null, true, 0, int.MaxValue).FirstOrDefault();
            // The request starts as temporary so CreateSpot will accept it. HideCompanyName starts
            // true only when users may not choose it and the setting hides contractor names.
            var transportRequest = new TransportRequest
            {
                CompanyId = _workContext.CurrentUser.CompanyId.Value,
                UserId = _workContext.CurrentUser.Id,
                TransportRequestType = TransportRequestType.Spot,
                TransportRequestStatusId = _transportRequestStatus.Id,
                TransportRequestCreateDate = DateTime.Now,
                IsTemporary = true,
                IsDeleted = false,
                HideCompanyName = !_transportSettings.UsersCanChooseToHideCompanyName && _transportSettings.HideContractorCompanyNames,
                InvitesSent = true
            };


            //Use last transport request for some fields.
            if (_workContext.CurrentUser.GetAttribute<bool>(SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo))
            {
                // The latest request is the company's one with the highest Id, so it may have been
                // made by another user of the same company.
                var lastTransportRequest = _transportRequestService.GetAllTransportRequests(ownerCompanyId: _workContext.CurrentUser.CompanyId).OrderByDescending(x => x.Id).FirstOrDefault();
                if (lastTransportRequest != null)
                {
                    transportRequest.TransportRequestBiddingTypeId = lastTransportRequest.TransportRequestBiddingTypeId;
                    // Licenses are carried over only while users may choose them; otherwise the
                    // field is cleared to null.
                    transportRequest.RequiredLicenseIds = _transportSettings.UsersCanChooseRequiredLicenses ? lastTransportRequest.RequiredLicenseIds : null;
                    transportRequest.HasGuarenteeOfTonnagePerVehicle = lastTransportRequest.HasGuarenteeOfTonnagePerVehicle;
                    transportRequest.GuarenteeOfTonnagePerVehicle = lastTransportRequest.GuarenteeOfTonnagePerVehicle;
                    transportRequest.HasStopoverCost = lastTransportRequest.HasStopoverCost;
                    transportRequest.HasAccommodationCost = lastTransportRequest.HasAccommodationCost;
                    transportRequest.HasFinancialLiabilityInsurance = lastTransportRequest.HasFinancialLiabilityInsurance;
                    transportRequest.IsPublic = lastTransportRequest.IsPublic;
                    // When users may not choose, the value is forced from the setting rather than
                    // copied from the previous request.
                    transportRequest.HideCompanyName = _transportSettings.UsersCanChooseToHideCompanyName ? lastTransportRequest.HideCompanyName : _transportSettings.HideContractorCompanyNames;
                    transportRequest.TransportRequestPaymentTypeId = lastTransportRequest.TransportRequestPaymentTypeId;
                    transportRequest.TransportRequestPaymentDetail = lastTransportRequest.TransportRequestPaymentDetail;
                    transportRequest.TargetingCategoryId = lastTransportRequest.TargetingCategoryId;
                }
            }

            // The Id is read after insertion, so the redirect points at the newly stored row.
            _transportRequestService.InsertTransportRequest(transportRequest);
            return RedirectToAction("CreateSpot", new { id = transportRequest.Id });
        }

        /// <summary>
        /// TransportRequest/CreateSpot/X
        /// </summary>
        public ActionResult CreateSpot(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateSpotTransportRequest))
                return AccessDeniedView();

            if (!_workContext.CurrentUser.CompanyId.HasValue)
            {
                ErrorNotification(_localizationService.GetResource("Web.Common.UserHasNoCompany"), persistForTheNextRequest: true);
                return RedirectToRoute("HomePage");
            }

            var transportRequest = _transportRequestService.GetTransportRequestById(id);

            // A missing or already finalized request restarts the flow, which creates a fresh
            // temporary request.
            if (transportRequest == null || !transportRequest.IsTemporary)
                return RedirectToAction("CreateTemporarySpot");

            // Requests owned by another company are not shown; the user is sent to the home page.
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            var model = transportRequest.ToModel<TransportRequest, TransportRequestModel>();

            // The factory fills the remaining form data that the plain mapping does not provide.
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);

            return View(model);
        }
        #endregion
    }
}
