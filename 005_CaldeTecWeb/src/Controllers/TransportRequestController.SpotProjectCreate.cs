/*
 * Turns a temporary transport request into a live one and creates temporary project requests.
 * CreateTemporaryProject checks permission, company and credits, inserts a request flagged
 * IsTemporary, and redirects to CreateProject, which reloads it, checks ownership and renders the
 * edit form. CreateSpot is the form post that validates a temporary request's destinations,
 * materials and weights. On success it stamps number, owner, visibility and status, saves, invites
 * companies, logs and optionally mails. The post and the project form both work only on requests
 * that are still temporary and belong to the current user's company.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using FluentValidation.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Infrastructure.Cache;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Vehicles;
namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        /// <summary>
        /// FluentValidation runs only the "CreateSpotRequest" rule set while binding the model, and
        /// ValidateInput(false) turns off ASP.NET request validation for this post. continueEditing
        /// is bound from the submitted button and picks the redirect at the end.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        [ValidateInput(false)]
        public ActionResult CreateSpot([CustomizeValidator(RuleSet = "CreateSpotRequest")] TransportRequestModel model, bool continueEditing, FormCollection form)
        {
            // This post checks the spot permission, while the project actions below check the
            // project permission.
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateSpotTransportRequest))
                return AccessDeniedView();

            var transportRequest = _transportRequestService.GetTransportRequestById(model.Id);

            // An already finalized request is no longer temporary and lands here, so posting the
            // form twice does not finalize it again.
            if (transportRequest == null || !transportRequest.IsTemporary)
            {
                //No transport request found with the specified id
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToRoute("HomePage");
            }
            decimal maxTonnage;
            // A request owned by another company is turned away without a notification.
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // Errors are added under the empty key, so every failed rule is collected and shown
            // together rather than stopping at the first.
            if (transportRequest.TransportRequestDestinations.FirstOrDefault(x => !x.IsDeleted) == null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.NoDestinations"));
            else
            {
                // Only the first non-deleted loading and unloading destinations are taken, just to
                // test that at least one of each exists.
                var loadingDestination = transportRequest.TransportRequestDestinations.FirstOrDefault(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination);
                var unloadingDestination = transportRequest.TransportRequestDestinations.FirstOrDefault(x => !x.IsDeleted && x.TransportRequestDestinationType.IsUnloadingDestination);

                if (loadingDestination == null)
                    ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.NoDestinations.Loading"));

                if (unloadingDestination == null)
                    ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.NoDestinations.Unloading"));


                if (loadingDestination != null)
                {
                    // Materials are required only on that first loading destination; other loading
                    // destinations are not checked here.
                    if (loadingDestination.TransportRequestDestinationMaterials.FirstOrDefault(x => !x.IsDeleted) == null)
                        ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.NoMaterials"));

                }
            }

            // maxTonnage is the largest CapacityWeightTon over all vehicle types; when it is zero
            // or less the tonnage check is skipped.
            maxTonnage = _transportVehicleTypeService.GetAllTransportVehicleTypes().OrderByDescending(x => x.CapacityWeightTon).FirstOrDefault().CapacityWeightTon;
            if (maxTonnage > 0)
            {
                var _loadingType = _transportRequestDestinationService
                    .GetAllTransportRequestDestinationTypes(showActive: false).FirstOrDefault();

                // Sums OrderWeight of non-deleted materials on destinations whose type id equals
                // the first type returned above. For example, with 12 and 9 tons against a max of
                // 20, the total is 21 and an error is added.
                decimal totalTonnage = transportRequest.TransportRequestDestinations
                    .Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == _loadingType.Id)
                    .Select(x => x.TransportRequestDestinationMaterials
                    .Where(y => !y.IsDeleted))
                    .Sum(x => x.Sum(y => y.OrderWeight));

                if (totalTonnage > maxTonnage)
                    ModelState.AddModelError("", string.Format(_localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.LessThanOrEqualToMaxTonnage"), maxTonnage));
            }

            //all loaded weight needs to be unloaded
            decimal totalLoadedWeight = 0, totalUnloadedWeight = 0;
            // Unlike the check above, these totals use the type flags, so every loading and
            // unloading destination counts.
            var loadingDestinations = transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination);
            var unloadingDestinations = transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsUnloadingDestination);
            foreach (var item in loadingDestinations)
            {
                var materials = item.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
                totalLoadedWeight += materials.Sum(x => x.OrderWeight);
            }

            foreach (var item in unloadingDestinations)
            {
                var materials = item.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
                totalUnloadedWeight += materials.Sum(x => x.OrderWeight);
            }

            // Loaded and unloaded totals must match exactly. For example, loading 20 and 10 but
            // unloading 25 gives 30 against 25 and fails.
            if (totalLoadedWeight != totalUnloadedWeight)
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Destinations.Materials.NotUnloaded"));


            // The destination with the highest TransportationRouteSequence is the last stop of the
            // route, and it may not be a loading stop.
            var lastDestination = transportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted)
                .OrderByDescending(x => x.TransportationRouteSequence).FirstOrDefault();
            if (lastDestination != null && lastDestination.TransportRequestDestinationType.IsLoadingDestination)
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Destinations.LastLoading"));

            // The stored type is copied onto the model before branching, so both the saved entity
            // and the re-rendered view keep the request's own type rather than a posted one.
            model.TransportRequestType = transportRequest.TransportRequestType;
            if (ModelState.IsValid)
            {
                // ToEntity maps the posted values onto the existing entity. The lines after it
                // then overwrite owner, number, date and flags with server values.
                transportRequest = model.ToEntity(transportRequest);
                transportRequest.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                transportRequest.UserId = _workContext.CurrentUser.Id;
                // The request only gets its number at this point; while temporary it has none.
                transportRequest.TransportRequestNumber = _transportRequestService.GetCurrentTransportRequestNumber();
                transportRequest.TransportRequestCreateDate = DateTime.Now;
                // Clearing IsTemporary is what makes later posts for this id fail the check at the
                // top.
                transportRequest.IsTemporary = false;
                // AvailabilityId -2 means public with no targeting, and any positive value sets
                // that targeting category and is also public. For example, 7 gives
                // TargetingCategoryId 7 and IsPublic true, while 0 or -1 give a request that is
                // not public.
                transportRequest.IsPublic = model.AvailabilityId == -2;
                if (model.AvailabilityId > 0)
                {
                    transportRequest.TargetingCategoryId = model.AvailabilityId;
                    transportRequest.IsPublic = true;
                }
                // When users may not choose, the site setting for hiding contractor names
                // overrides whatever was posted.
                if (!_transportSettings.UsersCanChooseToHideCompanyName)
                {
                    transportRequest.HideCompanyName = _transportSettings.HideContractorCompanyNames;
                }

                // The request takes the first published status. Without one an exception is thrown
                // before UpdateTransportRequest, so nothing is saved.
                var _transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(isPublished: true).FirstOrDefault();
                if (_transportRequestStatus != null)
                    transportRequest.TransportRequestStatusId = _transportRequestStatus.Id;
                else
                    throw new ArgumentException(_localizationService.GetResource("web.no.published.transport.request.status.found"));

                _transportRequestService.UpdateTransportRequest(transportRequest);

                // Invitees are added only for non-public-only availability and when the first
                // posted company id is positive, after the request has been updated.
                if (model.AvailabilityId != -2 && model.SearchInviteCompanyIds != null && model.SearchInviteCompanyIds.Length > 0 && model.SearchInviteCompanyIds[0] > 0)
                {
                    _transportRequestModelFactory.InsertTransportRequestInviteesHelper(transportRequest, model.SearchInviteCompanyIds);
                }

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequest.Insert"), transportRequest.TransportRequestNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Insert"));
                if (_transportSettings.SendMailOnNewTransportRequests)
                {
                    _workflowMessageService.SendNewTransportRequestMail(transportRequest, _workContext.WorkingLanguage.Id);
                }

                // Plain save goes to the user's request list, while save-continue reopens the now
                // live request in Edit.
                if (!continueEditing)
                    return RedirectToAction("MyRequests");
                else
                    return RedirectToAction("Edit", new { id = transportRequest.Id });
            }

            // On failure the model is refilled by the factory and shown again with the collected
            // ModelState errors.
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);
            return View(model);
        }

        /// <summary>
        /// Each call inserts a new temporary request, then hands its id to CreateProject.
        /// </summary>
        public ActionResult CreateTemporaryProject()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
                return AccessDeniedView();

            // The company id is dereferenced with .Value below, so users without a company are
            // stopped first.
            if (_workContext.CurrentUser.CompanyId == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Common.UserHasNoCompany"));
                return RedirectToRoute("HomePage");

            }

            // Counts the company's orders in the first status returned by the status service.
            var currentActiveTransportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault();

            var transportOrders = _transportOrderService.GetAllTransportOrders(
                                                companyId: _workContext.CurrentUser.CompanyId.Value,
                                                transportOrderStatusId: currentActiveTransportOrderStatus.Id);
            // The company needs credits for all counted orders plus one more. For example, with 10
            // credits per order and 3 orders, 40 are required and 39 is refused with a notice and
            // a mail.
            if (_workContext.CurrentUser.Company.CurrentCredits < transportOrders.TotalCount * _transportSettings.CreditsPerOrder + _transportSettings.CreditsPerOrder)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Create.NotEnoughCredits"));
                _workflowMessageService.SendNotEnoughCreditsMailForTransportRequest(_workContext.WorkingLanguage.Id);
                return RedirectToRoute("HomePage");
            }

            // The initial status is the first one returned for these arguments, and its Id is read
            // without a null check.
            var _transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, true).FirstOrDefault();
            var transportRequest = new TransportRequest
            {
                CompanyId = _workContext.CurrentUser.CompanyId.Value,
                UserId = _workContext.CurrentUser.Id,
                TransportRequestType = TransportRequestType.Project,
                TransportRequestStatusId = _transportRequestStatus.Id,
                TransportRequestCreateDate = DateTime.Now,
                IsTemporary = true,
                IsDeleted = false,
                HideCompanyName = _transportSettings.UsersCanChooseToHideCompanyName ? false : _transportSettings.HideContractorCompanyNames,
                InvitesSent = false
            };
            // autofill bidding base type if the user has filled one before
            if (_workContext.CurrentUser.GetAttribute<bool>(SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo))
            {
                // Takes the company's most recent request by highest Id and copies its bidding,
                // cost, visibility and payment settings into the new one.
                var lastRequest = _transportRequestService.GetAllTransportRequests(ownerCompanyId: _workContext.CurrentUser.CompanyId).OrderByDescending(x => x.Id).FirstOrDefault();
                if (lastRequest != null)
                {
                    transportRequest.TransportRequestBiddingTypeId = lastRequest.TransportRequestBiddingTypeId;
                    // Licenses are copied only when users may choose them; otherwise they stay
                    // null.
                    transportRequest.RequiredLicenseIds = _transportSettings.UsersCanChooseRequiredLicenses ? lastRequest.RequiredLicenseIds : null;
                    transportRequest.HasGuarenteeOfTonnagePerVehicle = lastRequest.HasGuarenteeOfTonnagePerVehicle;
                    transportRequest.GuarenteeOfTonnagePerVehicle = lastRequest.GuarenteeOfTonnagePerVehicle;
                    transportRequest.HasStopoverCost = lastRequest.HasStopoverCost;
                    transportRequest.HasAccommodationCost = lastRequest.HasAccommodationCost;
                    transportRequest.HasFinancialLiabilityInsurance = lastRequest.HasFinancialLiabilityInsurance;
                    transportRequest.IsPublic = lastRequest.IsPublic;
                    // Follows the same rule as the initializer: the copied choice is used only
                    // when users may hide their company name.
                    transportRequest.HideCompanyName = _transportSettings.UsersCanChooseToHideCompanyName ? lastRequest.HideCompanyName : _transportSettings.HideContractorCompanyNames;
                    transportRequest.TransportRequestPaymentTypeId = lastRequest.TransportRequestPaymentTypeId;
                    transportRequest.TransportRequestPaymentDetail = lastRequest.TransportRequestPaymentDetail;
                    transportRequest.TargetingCategoryId = lastRequest.TargetingCategoryId;
                }
            }

            // Inserting assigns the Id that the redirect passes on.
            _transportRequestService.InsertTransportRequest(transportRequest);

            return RedirectToAction("CreateProject", new { id = transportRequest.Id });
        }

        /// <summary>
        /// Shows the edit form for a temporary project request created by CreateTemporaryProject.
        /// </summary>
        public ActionResult CreateProject(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
                return AccessDeniedView();

            if (_workContext.CurrentUser.CompanyId == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Common.UserHasNoCompany"));
                return RedirectToRoute("HomePage");
            }


            var transportRequest = _transportRequestService.GetTransportRequestById(id);
            // A missing or already finalized id sends the user back to start a fresh temporary
            // request instead of showing an error.
            if (transportRequest == null || !transportRequest.IsTemporary)
            {
                //No transport request found with the specified id
                return RedirectToAction("CreateTemporaryProject");
            }
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return RedirectToRoute("HomePage");
            }

            // The entity is mapped to the model and the factory then fills in the rest of the form
            // data before rendering.
            var model = transportRequest.ToModel<TransportRequestModel>();
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);
            return View(model);
        }
    }
}
