/*
 * Handles the transport request pages for finalising, editing, viewing and deleting requests.
 * CreateProject turns a temporary request into a live one once its files are in place. The two
 * Edit actions accept changes only after the request's expiry date has passed, and they can
 * republish it. Detail runs a chain of visibility checks before it renders. DeleteItem answers
 * with JSON and refuses while a transport order refers to the request. Every action first checks a
 * permission and then loads the request through the transport request service; when validation
 * fails, the model is prepared again by the model factory and the view is shown again.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using FluentValidation.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Common;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Data;
using CaldeTec.Services.Companies;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.Directory;
using CaldeTec.Services.TransportVehicles;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        #region Methods

        /// <summary>
        /// Posted by either the "save" or the "save-continue" button, and continueEditing is true
        /// only for "save-continue". Validation uses the "CreateProject" rule set, and
        /// ValidateInput(false) lets markup through in posted fields. The request must already
        /// exist as a temporary record, which this action finalises in place rather than creating a
        /// new one.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        [ValidateInput(false)]
        public ActionResult CreateProject([CustomizeValidator(RuleSet = "CreateProject")] TransportRequestModel model, bool continueEditing, FormCollection form)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
                return AccessDeniedView();

            //try to get a transportRequest with the specified id
            var transportRequest = _transportRequestService.GetTransportRequestById(model.Id);
            // Only a temporary request can be finalised. A missing or already finalised request
            // throws instead of redirecting, unlike the other actions.
            if (transportRequest == null || !transportRequest.IsTemporary)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.found.with.id"));

            // A request belonging to another company silently sends the user to the home page.
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // Deleted files are ignored. The query is deferred, so each FirstOrDefault below runs
            // the filter again over the collection.
            var transportRequestFiles = transportRequest.TransportRequestFiles.Where(x => !x.IsDeleted);

            // Two files are required: one whose type is not an offer template (the owner content)
            // and one whose type is. With no files at all, a single general error is added instead
            // of both specific ones.
            if (transportRequestFiles.FirstOrDefault() != null)
            {
                var ownerContentFile = transportRequestFiles
                    .FirstOrDefault(x => !x.TransportRequestFileType.IsOfferTemplate);

                var offerTemplateFile = transportRequestFiles
                    .FirstOrDefault(x => x.TransportRequestFileType.IsOfferTemplate);

                if (ownerContentFile == null)
                    ModelState.AddModelError("",
                        _localizationService.GetResource("Web.TransportRequests.Files.OwnerContent.NotLoaded"));

                if (offerTemplateFile == null)
                    ModelState.AddModelError("",
                        _localizationService.GetResource("Web.TransportRequests.Files.OfferTemplate.NotLoaded"));
            }
            else
            {
                ModelState.AddModelError("",
                    _localizationService.GetResource("Web.TransportRequests.Files.NotLoaded"));
            }

            // The type is taken from the stored request, so the view and the mapping below work
            // with that type rather than a posted one.
            model.TransportRequestType = transportRequest.TransportRequestType;

            if (ModelState.IsValid)
            {
                transportRequest = model.ToEntity(transportRequest);
                // Lowercasing first lets ToTitleCase also change words that are in all caps, which
                // it would otherwise leave alone. For example, "STEEL beams" becomes "Steel
                // Beams". The casing uses the working language's culture, while ToLower uses the
                // thread's current culture.
                var textInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).TextInfo;
                transportRequest.TransportRequestName = textInfo.ToTitleCase(model.TransportRequestName.ToLower());
                // The ownership check above has already matched the user's company with the
                // request's company.
                transportRequest.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                transportRequest.UserId = _workContext.CurrentUser.Id;
                // The request number is assigned only now, when the request is published, not when
                // the temporary record was made.
                transportRequest.TransportRequestNumber = _transportRequestService.GetCurrentTransportRequestNumber();
                transportRequest.TransportRequestCreateDate = DateTime.Now;
                transportRequest.IsTemporary = false;
                // AvailabilityId encodes visibility. A value of -2 means open to everyone. A
                // positive value is a targeting category id and also makes the request public; for
                // example, 7 sets TargetingCategoryId to 7 and IsPublic to true. Any other value,
                // such as 0 or -1, leaves the request non-public.
                transportRequest.IsPublic = model.AvailabilityId == -2;
                if (model.AvailabilityId > 0)
                {
                    transportRequest.TargetingCategoryId = model.AvailabilityId;
                    transportRequest.IsPublic = true;
                }
                // When users may not choose, the site-wide setting overrides whatever was posted
                // for HideCompanyName.
                if (!_transportSettings.UsersCanChooseToHideCompanyName)
                {
                    transportRequest.HideCompanyName = _transportSettings.HideContractorCompanyNames;
                }

                // The first status returned by this query becomes the request's status. If none is
                // returned, the exception fires before UpdateTransportRequest, so the changes made
                // to the entity above are not saved by this action.
                var transportRequestStatus = _transportRequestService
                    .GetAllTransportRequestStatus(null, null, true).FirstOrDefault();

                if (transportRequestStatus != null)
                {
                    transportRequest.TransportRequestStatusId = transportRequestStatus.Id;
                }
                else
                {
                    throw new ArgumentException(_localizationService
                        .GetResource("web.no.published.transport.request.status.found"));
                }

                // The request is saved before invitees are inserted. This means invitees are
                // attached to a request already stored as non-temporary.
                _transportRequestService.UpdateTransportRequest(transportRequest);

                // Invitations are made only for a request that is not open to everyone and only
                // when the first posted company id is positive. For example, a posted array {0}
                // counts as no invitations. Only the first element is checked.
                if (model.AvailabilityId != -2
                    && model.SearchInviteCompanyIds != null
                    && model.SearchInviteCompanyIds.Length != 0
                    && model.SearchInviteCompanyIds[0] > 0)
                {
                    // When the project start date has already been reached, the request is marked
                    // as having sent its invites and saved a second time. For a later or missing
                    // start date, InvitesSent is not set here.
                    _transportRequestModelFactory.InsertTransportRequestInviteesHelper(transportRequest, model.SearchInviteCompanyIds);

                    //Send immediately if already available
                    if (model.ProjectStartDate != null && model.ProjectStartDate <= DateTime.Now)
                    {
                        transportRequest.InvitesSent = true;
                        _transportRequestService.UpdateTransportRequest(transportRequest);
                    }
                }

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequest.Insert"), transportRequest.TransportRequestNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequests.Insert"));

                // Continuing leads to the Edit GET action, which itself redirects to Detail while
                // the request is not editable or not yet expired.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = transportRequest.Id })
                    : RedirectToAction("MyRequests");
            }

            //prepare model
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);

            return View(model);
        }

        /// <summary>
        /// Edit TransportRequest.
        /// </summary>
        /// <param name="id">TransportRequest ID.</param>
        /// <returns>Edit TransportRequest View.</returns>
        public ActionResult Edit(int id)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return AccessDeniedView();

            //try to get a transportRequest with the specified id
            var transportRequest = _transportRequestService.GetTransportRequestById(id);
            // Missing or deleted requests redirect to the home page here instead of throwing as
            // CreateProject does.
            if (transportRequest == null || transportRequest.IsDeleted)
                return RedirectToRoute("HomePage");

            // Only the owning company may open the edit page.
            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // IsEditable is read only after the factory has prepared the model, so the check below
            // sees the prepared value.
            var model = transportRequest.ToModel();
            //prepare model
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);

            // check to see if can edit
            if (!model.IsEditable)
            {
                return RedirectToAction("Detail", new { id });
            }
            // cannot edit requests that have not expired yet
            if (transportRequest.TransportRequestExpireDate != null &&
                transportRequest.TransportRequestExpireDate >= DateTime.Now)
            {
                // An expiry date later than or equal to now blocks editing, and the user is sent
                // to Detail with an error. A null expiry date allows editing.
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Edit.NotExpired"));
                return RedirectToAction("Detail", new { id });
            }

            return View(model);
        }

        /// <summary>
        /// Edit TransportRequest.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <param name="continueEditing">Should we edit continue?</param>
        /// <returns>Transport Request list.</returns>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        [ValidateInput(false)]
        public ActionResult Edit(TransportRequestModel model, bool continueEditing)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return AccessDeniedView();

            //try to get a transportRequest with the specified id
            var transportRequest = _transportRequestService.GetTransportRequestById(model.Id);
            // The GET checks are repeated because the POST can be sent without first passing
            // through the GET action.
            if (transportRequest == null || transportRequest.IsDeleted)
                return RedirectToRoute("HomePage");

            if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            // An LTL request needs at least one non-deleted loading destination and one
            // non-deleted unloading destination. With no live destinations at all, one general
            // error is added. Otherwise each missing kind adds its own error, and the errors add
            // up.
            if (transportRequest.TransportRequestType == TransportRequestType.LTL)
            {

                if (transportRequest.TransportRequestDestinations.FirstOrDefault(x => !x.IsDeleted) == null)
                {
                    ModelState.AddModelError("",
                        _localizationService.GetResource("Web.TransportRequests.NoDestinations"));
                }
                else
                {
                    var loadingDestination =
                        transportRequest.TransportRequestDestinations.FirstOrDefault(x =>
                            !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination);

                    var unloadingDestination =
                        transportRequest.TransportRequestDestinations.FirstOrDefault(x =>
                            !x.IsDeleted && x.TransportRequestDestinationType.IsUnloadingDestination);

                    if (loadingDestination == null)
                    {
                        ModelState.AddModelError("",
                            _localizationService.GetResource("Web.TransportRequests.NoDestinations.Loading"));
                    }

                    if (unloadingDestination == null)
                    {
                        ModelState.AddModelError("",
                            _localizationService.GetResource("Web.TransportRequests.NoDestinations.Unloading"));
                    }
                }
            }

            // cannot edit requests that have not expired yet
            if (transportRequest.TransportRequestExpireDate != null &&
                transportRequest.TransportRequestExpireDate >= DateTime.Now)
            {
                // This expiry check runs before ModelState is inspected. A request that has not
                // expired therefore redirects to Detail, and any validation errors collected above
                // are dropped.
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Edit.NotExpired"));
                return RedirectToAction("Detail", new { id = model.Id });
            }

            // For a Carriage request, the new expiry must be strictly later than the project
            // start. Equal times, such as both at 10:00, fail. The rule is checked only when both
            // dates were posted.
            if (transportRequest.TransportRequestType == TransportRequestType.Carriage
                && model.TransportRequestExpireDate != null
                && model.ProjectStartDate != null
                && model.TransportRequestExpireDate <= model.ProjectStartDate)
            {
                ModelState.AddModelError("",
                    (_localizationService
                        .GetResource("Web.TransportRequest.Fields.TransportRequestExpireDate.GreaterThanProjectStart")));
            }

            if (ModelState.IsValid)
            {
                transportRequest = model.ToEntity(transportRequest);

                // Here only -2 makes the request public. A positive AvailabilityId is not turned
                // into a TargetingCategoryId or public visibility by this action, unlike
                // CreateProject.
                transportRequest.IsPublic = model.AvailabilityId == -2;

                if (!_transportSettings.UsersCanChooseToHideCompanyName)
                {
                    transportRequest.HideCompanyName = _transportSettings.HideContractorCompanyNames;
                }

                // republish if loading and expire dates are in the future
                if (model.PlannedLoadingDateTime > DateTime.Now)
                {
                    if (model.TransportRequestExpireDate > DateTime.Now)
                    {
                        var transportRequestStatus = _transportRequestService
                            .GetAllTransportRequestStatus(null, null, true).FirstOrDefault();

                        if (transportRequestStatus != null)
                        {
                            transportRequest.TransportRequestStatusId = transportRequestStatus.Id;
                        }
                    }
                }
                // The update is saved whether or not the status changed.
                _transportRequestService.UpdateTransportRequest(transportRequest);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequest.Update"), transportRequest.TransportRequestNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequest.Update"));

                return continueEditing
                    ? RedirectToAction("Edit", new { id = transportRequest.Id })
                    : RedirectToAction("MyRequests");
            }

            //prepare model
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);

            return View(model);
        }

        /// <summary>
        /// Each visibility check below that fails sends the user to the home page. The checks run
        /// in order, and any one of them can refuse access.
        /// </summary>
        public ActionResult Detail(int id)
        {
            // Holders of either the general or the own-requests permission may view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return AccessDeniedView();

            // Non-positive ids are rejected before any lookup.
            if (id <= 0)
            {
                return RedirectToRoute("HomePage");
            }

            //try to get a transportRequest with the specified id
            var transportRequest = _transportRequestService.GetTransportRequestById(id);
            if (transportRequest == null || transportRequest.IsDeleted)
                return RedirectToRoute("HomePage");

            // A status that is neither the default nor published limits viewing, once a transport
            // order exists, to the owning company and that order's carrier company. Only the first
            // order returned is checked. With no order, this step does not restrict access.
            if (!transportRequest.TransportRequestStatus.IsDefaultStatus && !transportRequest.TransportRequestStatus.IsPublished)
            {
                var transportOrder = _transportOrderService.GetAllTransportOrders(id).FirstOrDefault();
                if (transportOrder != null)
                {
                    if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId
                        && transportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)
                    {
                        return RedirectToRoute("HomePage");
                    }
                }
            }
            // Shipper companies may view only their own requests.
            if (_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsShipper)
            {
                if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                {
                    return RedirectToRoute("HomePage");
                }
            }
            // Carriage requests are closed to broker companies, including a broker that owns the
            // request. Before the project start, only the owner may view; others get an error
            // showing the start date.
            if (transportRequest.TransportRequestType == TransportRequestType.Carriage)
            {
                if (_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsBroker)
                {
                    return RedirectToRoute("HomePage");
                }
                if (transportRequest.ProjectStartDate > DateTime.Now)
                {
                    if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                    {
                        ErrorNotification(string.Format(_localizationService.GetResource("Web.TransportRequests.Project.NotStarted"), transportRequest.ProjectStartDate));
                        return RedirectToRoute("HomePage");
                    }
                }
            }
            if (_workContext.CurrentUser.Company != null)
            {
                // A viewer whose company is on the owner company's blacklist is refused. Users
                // without a company skip this check and the invitation check below.
                if (transportRequest.Company.CompanyBlackLists.Select(x => x.BlockedCompanyId).Contains(_workContext.CurrentUser.CompanyId.Value))
                {
                    return RedirectToRoute("HomePage");
                }
            }
            // A non-public request is visible to other companies only through a non-deleted
            // invitee record naming their company.
            if (!transportRequest.IsPublic && _workContext.CurrentUser.Company != null)
            {
                if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                {
                    if (transportRequest.TransportRequestInvitees
                        .FirstOrDefault(x =>
                            !x.IsDeleted
                            && x.InvitedCompanyId == _workContext.CurrentUser.CompanyId) == null)
                    {
                        return RedirectToRoute("HomePage");
                    }
                }
            }

            var model = transportRequest.ToModel();

            // The company name is masked only when all of these hold: the request is public, the
            // viewer is not a system admin, the viewer's company is a different company, and
            // HideCompanyName is set. Invitees of a non-public request see the name unmasked.
            if ((transportRequest.IsPublic) && !_workContext.CurrentUser.IsSystemAdmin())
            {
                if (model.CompanyId != _workContext.CurrentUser.CompanyId)
                {
                    if (model.HideCompanyName)
                    {
                        model.CompanyName = _stringHelper.HideCompanyName(model.CompanyName);
                    }
                }
            }

            //prepare model
            _transportRequestModelFactory.PrepareTransportRequestModel(model, transportRequest);

            return View(model);
        }

        /// <summary>
        /// Delete a transportRequest.
        /// </summary>
        /// <param name="id">TransportRequest ID.</param>
        /// <returns>Result.</returns>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // The response starts out as a failure with the no-access message. That message is
            // therefore returned both when the permission is missing and when the request belongs
            // to another company.
            var success = false;
            var msg = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageMyTransportRequests");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(id);
                // A missing request is reported as not found. A request marked deleted is not
                // filtered out here.
                if (transportRequest == null)
                {
                    msg = _localizationService.GetResource("Web.TransportRequests.NotFound");
                    return Json(new { success, msg });
                }

                if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                {
                    return Json(new { success, msg });
                }

                // Deletion is allowed only while no transport order refers to the request. Any
                // exception from the lookup or the delete is returned to the client as its
                // message, with success false.
                try
                {
                    //verify we do not have a connected TransportOrder
                    if (_transportOrderService.GetAllTransportOrders(id).FirstOrDefault() == null)
                    {
                        // The number is read before deletion so that the activity log entry can
                        // still include it.
                        var transportRequestNumber = transportRequest.TransportRequestNumber;

                        _transportRequestService.DeleteTransportRequest(transportRequest, false);

                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.TransportRequest.Delete"), transportRequestNumber);

                        success = true;
                        msg = "";
                    }
                    else
                    {
                        msg = _localizationService.GetResource("Web.TransportRequests.Delete.Error.OrderExists");
                    }
                }
                catch (Exception ex)
                {
                    success = false;
                    msg = ex.Message;
                }
            }
            return Json(new { success, msg });
        }

        #endregion
    }
}
