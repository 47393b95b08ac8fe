/*
 * Serves the web endpoints for bids placed on transport requests: admin maintenance of bid
 * statuses, grids and forms for placing and editing bids, the request owner's accept, deny, revise
 * and invite decisions, and two dashboard charts. Every action first checks a permission, then
 * loads entities through the services, reports rule failures as localized messages, and finally
 * records an activity log entry and sends system messages or mails. The grid actions return
 * Telerik GridModel JSON, while the small AJAX actions return anonymous JSON objects with a
 * success flag and a message. Accepting a bid on a Spot request is the only path here that creates
 * a transport order, its first history record and the request status change together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportRequests;
using Telerik.Web.Mvc;
using CaldeTec.Data;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Holds no request state of its own: every action reads the current user and company from the
    /// work context, so ownership and company checks are always against the signed-in user.
    /// </summary>
    public class TransportRequestBiddingController : BaseSystemController
    {
        /// <summary>
        /// Bid and bid-status reads and writes go through this service; the status filters it
        /// exposes choose the default, accepted, denied, revised and invitation statuses used
        /// below.
        /// </summary>
        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ITransportRequestBiddingModelFactory _transportRequestBiddingModelFactory;
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly IUserMessageService _userMessageService;
        private readonly IPriceFormatter _priceFormatter;
        private readonly IStringHelper _stringHelper;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        private readonly ITransportOrderHistoryService _transportOrderHistoryService;
        /// <summary>
        /// These helpers turn a new entity into the form returned by GetProxiedEntity before it is
        /// inserted; one serves new bids, the other new transport orders.
        /// </summary>
        private readonly GenericHelper<TransportRequestBidding> _ghTransportRequestBidding;
        private readonly GenericHelper<TransportOrder> _ghTransportOrder;
        /// <summary>
        /// These settings drive behaviour: license enforcement, hiding bidder company names,
        /// credits per order, the revision limit and new-order mails.
        /// </summary>
        private readonly TransportSettings _transportSettings;
        private readonly ITransferTypeService _transferTypeService;

        /// <summary>
        /// Stores every dependency as given; no argument is checked for null here, so a missing one
        /// only shows up when an action uses it.
        /// </summary>
        public TransportRequestBiddingController(ITransportRequestBiddingService transportRequestBiddingService,
            ITransportRequestService transportRequestService,
            ITransportOrderService transportOrderService,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ITransportRequestBiddingModelFactory transportRequestBiddingModelFactory,
            ITransportRequestModelFactory transportRequestModelFactory,
            IWorkflowMessageService workflowMessageService,
            IUserMessageService userMessageService,
            IPriceFormatter priceFormatter,
            IStringHelper stringHelper, ITransportOrderStatusService transportOrderStatusService, ITransportOrderHistoryService transportOrderHistoryService, GenericHelper<TransportRequestBidding> ghTransportRequestBidding, GenericHelper<TransportOrder> ghTransportOrder, TransportSettings transportSettings, ITransferTypeService transferTypeService)
        {
            _transportRequestBiddingService = transportRequestBiddingService;
            _transportRequestService = transportRequestService;
            _transportOrderService = transportOrderService;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _transportRequestBiddingModelFactory = transportRequestBiddingModelFactory;
            _transportRequestModelFactory = transportRequestModelFactory;
            _workflowMessageService = workflowMessageService;
            _userMessageService = userMessageService;
            _priceFormatter = priceFormatter;
            _stringHelper = stringHelper;
            _transportOrderStatusService = transportOrderStatusService;
            _transportOrderHistoryService = transportOrderHistoryService;
            _ghTransportRequestBidding = ghTransportRequestBidding;
            _ghTransportOrder = ghTransportOrder;
            _transportSettings = transportSettings;
            _transferTypeService = transferTypeService;
        }

        #region Transport Request Statuses

        /// <summary>
        /// Serves the page that hosts the bid-status grid; the grid itself loads its rows through
        /// the AJAX actions below.
        /// </summary>
        public ActionResult RequestBiddingStatuses()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddingStatuses))
                return AccessDeniedView();

            return View();
        }

        /// <summary>
        /// Returns one page of bid statuses for the grid; unlike the page action, a missing
        /// permission throws instead of returning the access-denied view, because the caller is an
        /// AJAX grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingStatusList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddingStatuses))
                throw new UnauthorizedAccessException("ManageTransportRequestBiddingStatuses");
            
            // The grid's page number starts at 1 and the service's page index at 0, so page 3 with
            // size 10 asks for index 2, rows 21 to 30.
            var biddingStatuses = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            var model = new GridModel<TransportRequestBiddingStatusModel>
            {
                Data = biddingStatuses.Select(x =>
                    {
                        var model = x.ToModel();

                        // IsEditable is set only for system admins and otherwise keeps whatever
                        // ToModel gave it; the update and delete actions enforce the same admin
                        // rule on the server side.
                        if (_workContext.CurrentUser.IsSystemAdmin())
                        {
                            // full rights
                            model.IsEditable = true;
                        }
                        
                        return model;
                    }),
                Total = biddingStatuses.TotalCount
            };
            // Total comes from the paged result's TotalCount, so the grid can show the page count
            // even though Data holds only one page.
            return Json(model);
        }

        /// <summary>
        /// Adds a bid status unless another has the same description; on success it answers with
        /// the refreshed grid page, on a duplicate with plain localized text.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingStatusInsert(GridCommand command, TransportRequestBiddingStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddingStatuses))
                throw new UnauthorizedAccessException("ManageTransportRequestBiddingStatuses");
            
            // The duplicate check compares lower-cased descriptions across all statuses, so "Open"
            // and "OPEN" count as the same name.
            var exists = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus().FirstOrDefault(x => x.BiddingStatusDescription.ToLower() == model.BiddingStatusDescription.ToLower());
            if (exists == null)
            {
                var status = new TransportRequestBiddingStatus();
                // ToEntity copies the posted fields onto the fresh entity, which is then inserted
                // and its description logged.
                status = model.ToEntity(status);

                _transportRequestBiddingService.InsertTransportRequestBiddingStatus(status);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingStatusInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBiddingStatus.Insert"), status.BiddingStatusDescription);
                
                SuccessNotification(_localizationService.GetResource("Web.TransportRequestBidding.Status.Created"));
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportRequestBidding.Status.Fields.BiddingStatusDescription.Exists"));
            }
            // Re-runs the list action so the grid response carries the current page including the
            // new row.
            return TransportRequestBiddingStatusList(command);
        }

        /// <summary>
        /// Updates a status after the same permission check, an existence check, a duplicate-name
        /// check and an admin-only rule, in that order.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingStatusUpdate(GridCommand command, TransportRequestBiddingStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddingStatuses))
                throw new UnauthorizedAccessException("ManageTransportRequestBiddingStatuses");

            var status = _transportRequestBiddingService.GetTransportRequestBiddingStatusById(model.Id);

            if (status == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.bidding.status.found.with.id"));

            // Excluding the row's own Id lets a status be saved with its unchanged description
            // while still blocking a name used by another status.
            var exists = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus().FirstOrDefault(x => x.Id != model.Id && x.BiddingStatusDescription.ToLower() == model.BiddingStatusDescription.ToLower());

            if (exists == null)
            {
                // Holders of the permission who are not system admins pass the checks above but
                // get the not-editable text and no change.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    // full rights
                    status = model.ToEntity(status);

                    _transportRequestBiddingService.UpdateTransportRequestBiddingStatus(status);
                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingStatusUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBiddingStatus.Update"), status.Id, status.BiddingStatusDescription);

                    SuccessNotification(_localizationService.GetResource("Web.TransportRequestBidding.Status.Updated"));
                }
                else
                {
                    return Content(_localizationService.GetResource("Web.TransportRequestBidding.Status.NotEditable"));
                }
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportRequestBidding.Status.Fields.BiddingStatusDescription.Exists"));
            }

            // Returns the refreshed grid page so the edited row shows its saved values.
            return TransportRequestBiddingStatusList(command);
        }

        /// <summary>
        /// Deletes a status; only system admins may do so, and an unknown id throws rather than
        /// returning text.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingStatusDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddingStatuses))
                throw new UnauthorizedAccessException("ManageTransportRequestBiddingStatuses");

            var status = _transportRequestBiddingService.GetTransportRequestBiddingStatusById(id);

            if (status == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.bidding.status.found.with.id"));

            // The description is copied before deletion so the activity log entry can still name
            // the removed status.
            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // full rights
                string statusDescription = status.BiddingStatusDescription;

                _transportRequestBiddingService.DeleteTransportRequestBiddingStatus(status);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingStatusDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBiddingStatus.Delete"), statusDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequestBidding.Status.Deleted"));
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportRequestBidding.Status.NotEditable"));
            }
            return TransportRequestBiddingStatusList(command);
        }
        #endregion

        #region Transport Request Biddings

        /// <summary>
        /// Lists one page of all bids on a request for the request's side; an unknown request id
        /// returns plain localized text instead of grid data.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingList(GridCommand command, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
                throw new UnauthorizedAccessException("ManageTransportRequestBiddings");
            
            var request = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (request == null)
                return Content(_localizationService.GetResource("Web.TransportRequests.Biddings.NotFound"));

            // The request id filters the bids and the grid's 1-based page is converted to the
            // 0-based index.
            var transportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(transportRequestId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var model = new GridModel<TransportRequestBiddingModel>
            {
                Data = transportRequestBiddings.Select(x =>
                    {
                        // Each row is first mapped from the entity and then completed by the model
                        // factory with the extra fields built from the bid's own request.
                        var model = x.ToModel();
                        
                        // prepare extra fields
                        _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, x.TransportRequest, true);
                        
                        return model;
                    }),
                Total = transportRequestBiddings.TotalCount
            };

            return Json(model);
        }

        /// <summary>
        /// Lists the bids on a request that were placed by the current user's company only; the
        /// company filter is what separates it from the full list above.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingMyList(GridCommand command, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                throw new UnauthorizedAccessException("ManageTransportRequestMyBiddings");
            
            // No request existence check happens here; an unknown request id simply yields an
            // empty page.
            var transportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(transportRequestId, _workContext.CurrentUser.CompanyId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var model = new GridModel<TransportRequestBiddingModel>
            {
                Data = transportRequestBiddings.Select(x =>
                    {
                        var model = x.ToModel();
                        // prepare extra fields
                        _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, x.TransportRequest, true);
                        
                        return model;
                    }),
                Total = transportRequestBiddings.TotalCount
            };

            return Json(model);
        }

        /// <summary>
        /// Serves the search page for the current company's own bids; the factory fills the search
        /// lists the form needs.
        /// </summary>
        public ActionResult MyBiddings()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                return AccessDeniedView();

            var model = new TransportRequestBiddingListModel();
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingListModel(model);

            return View(model);
        }
        
        /// <summary>
        /// Runs the search from the My Biddings page, always limited to the current user's company
        /// whatever the posted filters say.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestBiddingMyBiddingsList(GridCommand command, TransportRequestBiddingListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                throw new UnauthorizedAccessException("ManageTransportRequestMyBiddings");

            // Each tri-state search field maps a negative value to null (no filter), 1 to true and
            // any other value to false; so -1 ignores stopover cost, 1 keeps bids with it and 0
            // keeps bids without it.
            var transportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(
                biddingCompanyId: _workContext.CurrentUser.CompanyId,
                biddingUserId: model.SearchBiddingUserId,
                biddingDateFrom: model.SearchBiddingDateFrom,
                biddingDateTo: model.SearchBiddingDateTo,
                hasStopoverCost: model.SearchHasStopoverCost > -1 ? (model.SearchHasStopoverCost == 1 ? true : false) : (bool?)null,
                hasFinancialLiabilityInsurance: model.SearchHasFinancialLiabilityInsurance > -1 ? (model.SearchHasFinancialLiabilityInsurance == 1 ? true : false) : (bool?)null,
                hasAccommodationCost: model.SearchHasAccommodationCost > -1 ? (model.SearchHasAccommodationCost == 1 ? true : false) : (bool?)null,
                hasGuaranteeRequest: model.SearchHasGuaranteeRequest > -1 ? (model.SearchHasGuaranteeRequest == 1 ? true : false) : (bool?)null,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, transportRequestBiddingStatusId: model.SearchBiddingStatusId);

            // Named gridModel because the posted search model already uses the name model; each
            // row is completed by the factory as in the other grids.
            var gridModel = new GridModel<TransportRequestBiddingModel>
            {
                Data = transportRequestBiddings.Select(x =>
                {
                    var model = x.ToModel();
                    // prepare extra fields
                    _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, x.TransportRequest, true);

                    return model;
                }),
                Total = transportRequestBiddings.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Shows the bid form for the request whose id is pid, with the request's own details
        /// embedded for display.
        /// </summary>
        public ActionResult Create(int pid)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
                return AccessDeniedView();

            var transportRequest = _transportRequestService.GetTransportRequestById(pid);
            
            if (transportRequest == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            // A bid always belongs to a company, so users without a company are sent back to the
            // request detail page instead of seeing the form.
            if (!_workContext.CurrentUser.CompanyId.HasValue)
                return RedirectToAction("Detail", "TransportRequest", new { id = pid });

            // The request model is filled by its own factory first, then wrapped in the bid model
            // that the bid factory completes.
            var transportRequestModel = transportRequest.ToModel();
            _transportRequestModelFactory.PrepareTransportRequestModel(transportRequestModel, transportRequest);

            var model = new TransportRequestBiddingModel{
                TransportRequestModel = transportRequestModel
            };
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequest);

            return View(model);
        }

        /// <summary>
        /// Saves a new bid; all checks add model errors rather than returning early, so the user
        /// sees every failed rule at once.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [FormValueRequired("save")]
        public ActionResult Create(TransportRequestBiddingModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
                return AccessDeniedView();

            var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
            if (transportRequest == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            // Same company rule as the GET action; it also guarantees CompanyId.Value is safe to
            // read when the entity is built below.
            if (!_workContext.CurrentUser.CompanyId.HasValue)
                return RedirectToAction("Detail", "TransportRequest", new { id = model.TransportRequestId });
            
            // The factory runs before validation so that a redisplayed form still has its
            // selection lists filled.
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequest);
            
            // License rules apply only when the setting is on and the request lists licenses; a
            // company with no licenses at all always fails.
            if (_transportSettings.UsersCanChooseRequiredLicenses && !string.IsNullOrWhiteSpace(transportRequest.RequiredLicenseIds))
            {
                var companyTransportationLicenses = _workContext.CurrentUser.Company.CompanyTransportationLicenses;
                if (companyTransportationLicenses != null && companyTransportationLicenses.Count > 0)
                {
                    // RequiredLicenseIds is a comma-separated id list with empty entries dropped,
                    // so "3,,7" becomes [3, 7].
                    var requiredLicenseIds = Array.ConvertAll(transportRequest.RequiredLicenseIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    // Holding any one of the required licenses is enough; a company holding 7
                    // passes a request requiring 3 or 7.
                    if (!companyTransportationLicenses.Any(x => requiredLicenseIds.Contains(x.TransportationLicenseId)))
                    {
                        ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.TransportationLicenses.Required"));
                    }
                }
                else
                {
                    ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.TransportationLicenses.NotFound"));
                }
            }

            // The status-based lookup returning any bid for this request and company counts as an
            // existing bid, which blocks a second one from the same company.
            if (_transportRequestBiddingService.GetTransportRequestBiddingsByStatus(model.TransportRequestId, _workContext.CurrentUser.CompanyId).FirstOrDefault() != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Biddings.Exist"));
            }
            
            // A new bid starts in the default status; without one configured the save is refused.
            var status = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(isDefaultStatus: true).FirstOrDefault();
            if (status == null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Biddings.Statuses.NoDefault"));
            }

            // Requirement requests need an attached document, and a DocumentId of 0 counts as
            // missing just like null.
            if (transportRequest.TransportRequestType == TransportRequestType.Requirement && (!model.DocumentId.HasValue || model.DocumentId.Value == 0))
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Biddings.Fields.DocumentId.Required"));
            }

            // A valid model state implies the default status was found, because a missing one
            // added a model error above.
            if (ModelState.IsValid)
            {
                var biddingEntity = model.ToEntity();
                // Company, user, date and status are set from the server side after mapping, so
                // posted values for these fields are overwritten.
                biddingEntity.BiddingCompanyId = _workContext.CurrentUser.CompanyId.Value;
                biddingEntity.BiddingUserId = _workContext.CurrentUser.Id;
                biddingEntity.BiddingDate = DateTime.Now;
                biddingEntity.TransportRequestBiddingStatusId = status.Id;

                // The helper's form of the entity is what gets inserted and what supplies the new
                // Id for the log and message below.
                biddingEntity = _ghTransportRequestBidding.GetProxiedEntity(biddingEntity);

                _transportRequestBiddingService.InsertTransportRequestBidding(biddingEntity);
                
                // After logging, the request owner gets a system message whose text key ends in
                // Spot or Project by request type; the formatted price is null when no total was
                // given, and only Spot bids link the message to the bid id.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Insert"), model.TransportRequestNumber, biddingEntity.Id);

                //send system message
                _userMessageService.SendMessage(
                    "",
                    string.Format(_localizationService.GetResource("Web.TransportRequestBidding.Insert.UserMessage." + (transportRequest.TransportRequestType == TransportRequestType.Spot ? "Spot" : "Project")),
                        transportRequest.TransportRequestNumber,
                        model.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(model.TotalBiddingAmount.Value, true, biddingEntity.Currency) : null),
                    _workContext.CurrentUser.Id,
                    new[] { transportRequest.UserId },
                    true,
                    false, 
                    transportRequest.TransportRequestType == TransportRequestType.Spot ? (int?)biddingEntity.Id : null,
                    model.TransportRequestId);
                
                // Reached only after the insert, log entry and message; the user is sent back to
                // the request list.
                SuccessNotification(_localizationService.GetResource("Web.TransportRequestBidding.Insert"));
                return RedirectToAction("List", "TransportRequest");
            }

            //If we got this far, something failed, redisplay form
            model.TransportRequestModel = transportRequest.ToModel(model.TransportRequestModel);
            // On failure the request model is mapped again onto the posted one so the redisplayed
            // form shows the request details.
            return View(model);
        }

        /// <summary>
        /// Loads a bid into the edit form; this action requires the permission for one's own bids.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                return AccessDeniedView();

            var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(id);
            if (transportRequestBidding == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Biddings.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            // Users without a company are redirected, as in the create actions, before any model
            // is built.
            if (!_workContext.CurrentUser.CompanyId.HasValue)
                return RedirectToAction("Detail", "TransportRequest", new { id = transportRequestBidding.TransportRequestId });

            var model = transportRequestBidding.ToModel();
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequestBidding.TransportRequest);
            
            return View(model);
        }

        /// <summary>
        /// Saves changes to the current company's bid; isRevised selects the revision path, which
        /// also bumps the revision count and resets the status.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [FormValueRequired("save", "revised")]
        [ParameterBasedOnFormName("revised", "isRevised")]
        public ActionResult Edit(TransportRequestBiddingModel model, bool isRevised)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                return AccessDeniedView();

            var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(model.Id);
            // A bid owned by another company is treated as not found, so its existence is not
            // revealed and it cannot be changed.
            if (transportRequestBidding == null || transportRequestBidding.BiddingCompanyId != _workContext.CurrentUser.CompanyId)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Biddings.NotFound"));
                return RedirectToAction("Detail", "TransportRequest", new { id = model.TransportRequestId });
            }

            // The request is looked up by the posted TransportRequestId, not through the bid, and
            // the license and document rules below are checked against it.
            var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
            if (transportRequest == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            // Same license rule as in Create: the setting must be on, the request must list
            // licenses, and the company needs at least one of them.
            if (_transportSettings.UsersCanChooseRequiredLicenses && !string.IsNullOrWhiteSpace(transportRequest.RequiredLicenseIds))
            {
                var companyTransportationLicenses = _workContext.CurrentUser.Company.CompanyTransportationLicenses;
                if (companyTransportationLicenses != null && companyTransportationLicenses.Count > 0)
                {
                    var requiredLicenseIds = Array.ConvertAll(transportRequest.RequiredLicenseIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    if (!companyTransportationLicenses.Any(x => requiredLicenseIds.Contains(x.TransportationLicenseId)))
                    {
                        ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.TransportationLicenses.Required"));
                    }
                }
                else
                {
                    ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.TransportationLicenses.NotFound"));
                }
            }
  
            // The default status is needed only for a revision, yet a missing one blocks every
            // save, revised or not.
            var status = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(isDefaultStatus: true).FirstOrDefault();
            if (status == null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Biddings.Statuses.NoDefault"));
            }

            // The document rule for Requirement requests is re-checked on every edit, so a
            // document cannot be removed from such a bid.
            if (transportRequest.TransportRequestType == TransportRequestType.Requirement && (!model.DocumentId.HasValue || model.DocumentId.Value == 0))
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Biddings.Fields.DocumentId.Required"));
            }

            // Filled before the validity check so a failed save redisplays the form with its lists
            // in place.
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequest);
            
            if (ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded entity, so fields the form does not
                // post keep their stored values.
                transportRequestBidding = model.ToEntity(transportRequestBidding);
                // A revision counts toward the MaxBidReviseCount limit checked when the request
                // owner asks for another revision, and puts the bid back into the default status.
                if (isRevised)
                {
                    transportRequestBidding.RevisedCount++;
                    transportRequestBidding.TransportRequestBiddingStatusId = status.Id;
                }

                // The update runs before the revision message, so the message goes out only once
                // the change is stored.
                _transportRequestBiddingService.UpdateTransportRequestBidding(transportRequestBidding);
                
                // The request owner is told about the revision; with HideBiddingCompanyNames on,
                // the bidder's company name passes through the string helper before it is put into
                // the text.
                if (isRevised)
                {
                    //send system message
                    _userMessageService.SendMessage(
                        "",
                        string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.HasRevised.UserMessage"), transportRequest.TransportRequestNumber, (_transportSettings.HideBiddingCompanyNames ? _stringHelper.HideCompanyName(transportRequestBidding.BiddingUser.Company.CompanyName) : transportRequestBidding.BiddingUser.Company.CompanyName)),
                        _workContext.CurrentUser.Id,
                        new[] { transportRequest.UserId },
                        true,
                        false,
                        transportRequestBidding.Id,
                        model.TransportRequestId);
                }

                // Every successful edit is logged with the request number and bid id, revised or
                // not.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Update"), model.TransportRequestNumber, model.Id);

                // The notice key ends in Revised or Update to match the path taken.
                SuccessNotification(_localizationService.GetResource("Web.TransportRequestBidding." + (isRevised ? "Revised" : "Update")));
                return RedirectToAction("Detail", "TransportRequest", new { id = model.TransportRequestId });
            }

            // Only an invalid model state reaches here; the model was already completed by the
            // factory above.
            return View(model);
        }

        /// <summary>
        /// Shows one bid to either side: holders of either bid permission get in, and the request
        /// is loaded separately to build the model.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings) && !_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
                return AccessDeniedView();

            var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(id);
            if (transportRequestBidding == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.Biddings.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestBidding.TransportRequestId);
            if (transportRequest == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.NotFound"));
                return RedirectToAction("List", "TransportRequest");
            }

            var model = transportRequestBidding.ToModel();
            _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequest);
            
            return View(model);
        }

        /// <summary>
        /// AJAX delete of the current company's own bid; it always answers with a Result flag and
        /// an ErrorMessage text.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            bool success = false;
            // The message starts as the no-access text and is replaced on each later path, so a
            // missing permission returns it unchanged.
            string message = _localizationService.GetResource("web.common.no.access");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestMyBiddings))
            {
                var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(id);

                // As in Edit, a bid of another company is reported as not found.
                if (transportRequestBidding == null || transportRequestBidding.BiddingCompanyId != _workContext.CurrentUser.CompanyId)
                    message = _localizationService.GetResource("Web.TransportRequests.Biddings.NotFound");
                else
                {
                    try
                    {
                        // The request number is read before deletion so the activity log can still
                        // show it.
                        string transportRequestNumber = transportRequestBidding.TransportRequest.TransportRequestNumber;

                        _transportRequestBiddingService.DeleteTransportRequestBidding(transportRequestBidding);
                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Delete"), transportRequestNumber, id);

                        success = true;
                        message = "";
                    }
                    catch (Exception exception)
                    {
                        // Any exception from the delete or the log is returned as the error
                        // message instead of failing the request.
                        success = false;
                        message = exception.Message;
                    }
                }
            }

            // An empty ErrorMessage goes together with Result true on success.
            return Json(new
            {
                Result = success,
                ErrorMessage = message
            });
        }

        /// <summary>
        /// Supplies the bid statuses as JSON drop-down items, optionally headed by a placeholder
        /// item; selectedId marks the preselected entry.
        /// </summary>
        public ActionResult AllTransportRequestBiddingStatuses(string label, int selectedId)
        {
            var availableStatuses = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus();

            // The placeholder has Id 0 and is inserted at position 0 of the list returned by the
            // service.
            if (!string.IsNullOrWhiteSpace(label))
                availableStatuses.Insert(0, new TransportRequestBiddingStatus { BiddingStatusDescription = label, Id = 0 });

            var statusList = (from m in availableStatuses
                              select new
                              {
                                  // Id 0 maps to an empty Value, so choosing the placeholder posts
                                  // an empty value instead of "0".
                                  Value = m.Id > 0 ? m.Id.ToString() : "",
                                  Text = m.BiddingStatusDescription,
                                  Selected = m.Id == selectedId
                              }).ToList();
            
            // AllowGet is needed because MVC refuses JSON responses to GET requests otherwise.
            return new JsonResult { Data = statusList, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Applies the request owner's decision to a bid: 1 accepts, 2 denies, 3 asks for a
        /// revision, 4 invites; the JSON answer carries the outcome and the request id for the
        /// client.
        /// </summary>
        [HttpPost]
        public ActionResult ProcessTransportRequestBidding(int biddingId, int status)
        {
            bool success = false;
            // The no-access text is formatted with the permission name and stays as the answer if
            // the permission check fails.
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestBiddings");
            var transportRequestId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
            {
                var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(biddingId);

                // Only bids on requests owned by the current user's company can be processed;
                // others are reported as not found.
                if (transportRequestBidding != null && transportRequestBidding.TransportRequest.CompanyId == _workContext.CurrentUser.CompanyId)
                {
                    // Each case sets this status only when it may go ahead; a null status after
                    // the switch means the action was refused.
                    TransportRequestBiddingStatus _biddingStatus = null;
                    bool isMessageSend = false;
                    string messageText = "";
                    // Set only when a Spot acceptance creates an order, so the winner's message
                    // can link to it.
                    int? transportorderId = null;
                    transportRequestId = transportRequestBidding.TransportRequestId;

                    // A value outside 2 to 4 falls into the accept branch below.
                    switch (status)
                    {
                        case 1: // Accept
                        // The default order status is looked up first because both the credit
                        // check and the new order use it.
                        default:

                            //default order status
                            var orderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, true, false, false, null, null, null, true).FirstOrDefault();

                            // Counts the company's orders that are in the default status; pageSize
                            // int.MaxValue puts them all on one page so TotalCount covers them
                            // all.
                            var transportOrders = _transportOrderService.GetAllTransportOrders(carrierCompanyId: _workContext.CurrentUser.CompanyId, transportOrderStatusId: orderStatus.Id, pageSize: int.MaxValue);
                            
                            // The company needs credits for all its open orders plus the new one:
                            // with 3 open orders at 10 credits each it needs at least 40.
                            if (_workContext.CurrentUser.Company.CurrentCredits >= (transportOrders.TotalCount * _transportSettings.CreditsPerOrder) + _transportSettings.CreditsPerOrder)
                            {
                                // The positional flags passed here select the accepted status used
                                // for this bid.
                                _biddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, null, true, true).FirstOrDefault();

                                if (_biddingStatus != null)
                                {
                                    // The service marks the bid as accepted before the other
                                    // bidders are informed.
                                    _transportRequestBiddingService.AcceptTransportRequestBidding(biddingId);

                                    // Every other bid on the request that is not already cancelled
                                    // gets a denial message and mail; only their messages are sent
                                    // here, their status fields are not written by this loop.
                                    var transportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(transportRequestBidding.TransportRequestId).Where(x => x.Id != biddingId && !x.TransportRequestBiddingStatus.IsBiddingCancelled).ToList();
                                    for (var i = 0; i < transportRequestBiddings.Count; i++)
                                    {
                                        var tb = transportRequestBiddings[i];

                                        //send system message
                                        _userMessageService.SendMessage(
                                            "",
                                            string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Denied.UserMessage." + (transportRequestBidding.TransportRequest.TransportRequestType == TransportRequestType.Spot ? "Spot" : "Project")), 
                                                tb.TransportRequest.TransportRequestNumber, 
                                                tb.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(tb.TotalBiddingAmount.Value, true, tb.Currency) : null),
                                            _workContext.CurrentUser.Id,
                                            new[] { tb.BiddingUserId },
                                            true,
                                            false,
                                            tb.Id,
                                            tb.TransportRequestId);
                                        
                                        // The mail uses the current working language, and one is
                                        // sent per losing bid inside the loop.
                                        _workflowMessageService.SendBiddingDeniedMail(tb, _workContext.WorkingLanguage.Id);
                                    }

                                    // Without a default order status no order or request change
                                    // happens and the answer says so, even though the bid was
                                    // already accepted.
                                    if (orderStatus != null)
                                    {
                                        // Only Spot requests turn into a transport order here;
                                        // Project requests skip straight to the request status
                                        // change.
                                        if (transportRequestBidding.TransportRequest.TransportRequestType == TransportRequestType.Spot)
                                        {
                                            // The next order number is taken before the order is
                                            // built and is reused in the activity log.
                                            var transportOrderNumber = _transportOrderService.GetCurrentTransportOrderNumber();

                                            // The order links request, bid and both companies: the
                                            // bidder becomes the carrier and the request owner the
                                            // contractor; the transfer type is the first one
                                            // returned by the service.
                                            var transportOrder = new TransportOrder()
                                            {
                                                TransportRequestId = transportRequestBidding.TransportRequestId,
                                                TransportRequestBiddingId = biddingId,
                                                TransportOrderStatusId = orderStatus.Id,
                                                CarrierCompanyId = transportRequestBidding.BiddingCompanyId,
                                                ContractorCompanyId = transportRequestBidding.TransportRequest.CompanyId,
                                                TransportOrderNumber = transportOrderNumber,
                                                TransportOrderDate = DateTime.Now,
                                                TransportOrderOpenedByUserId = _workContext.CurrentUser.Id,
                                                TransportOrderCreatedByUserId = _workContext.CurrentUser.Id,
                                                TransportOrderCreatedDate = DateTime.Now,
                                                TransferTypeId = _transferTypeService.GetAllTransferTypes().First().Id
                                            };

                                            // As with bids, the helper's form of the order is what
                                            // gets inserted, so its Id is set after the insert.
                                            transportOrder = _ghTransportOrder.GetProxiedEntity(transportOrder);
                                            
                                            _transportOrderService.InsertTransportOrder(transportOrder);

                                            // Kept so the winner's message below can refer to the
                                            // new order.
                                            transportorderId = transportOrder.Id;

                                            //insert history record
                                            var transportOrderHistory = new TransportOrderHistory()
                                            {
                                                TransportOrderId = transportOrder.Id,
                                                TransportOrderStatusId = orderStatus.Id,
                                                TransportOrderStatusChangeDate = System.DateTime.Now,
                                                UserId = _workContext.CurrentUser.Id
                                            };
                                            // The first history entry records the order starting
                                            // in the default status, by the current user.
                                            _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);

                                            //activity log
                                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportOrder.Insert"), transportOrderNumber);

                                            //send mail
                                            if (_transportSettings.SendMailOnNewTransportOrders)
                                            {
                                                // The new-order mail goes out only when
                                                // SendMailOnNewTransportOrders is on.
                                                _workflowMessageService.SendNewTransportOrderMail(transportOrder, _workContext.WorkingLanguage.Id);
                                            }
                                        }

                                        // The request moves to the status picked by these
                                        // positional flags; if none exists the request keeps its
                                        // status without an error.
                                        var requestStatus = _transportRequestService.GetAllTransportRequestStatus(null, false, false, false, true).FirstOrDefault();
                                        if (requestStatus != null)
                                        {
                                            transportRequestBidding.TransportRequest.TransportRequestStatusId = requestStatus.Id;
                                            _transportRequestService.UpdateTransportRequest(transportRequestBidding.TransportRequest);
                                        }

                                        // Flags the winner's message; its text key ends in Spot or
                                        // Project and the price part is null without a total.
                                        isMessageSend = true;
                                        messageText = string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Accepted.UserMessage." + (transportRequestBidding.TransportRequest.TransportRequestType == TransportRequestType.Spot ? "Spot" : "Project")), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(transportRequestBidding.TotalBiddingAmount.Value, true, transportRequestBidding.Currency) : null);

                                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingAccept.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Accept"), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.Id);
                                    }
                                    else
                                    {
                                        message = _localizationService.GetResource("Web.TransportOrders.Statuses.NoDefault");
                                    }
                                }
                            }
                            else
                            {
                                // Without enough credits nothing is accepted; a credits mail is
                                // sent with no order attached.
                                message = _localizationService.GetResource("Web.TransportOrders.Create.NotEnoughCredits");
                                _workflowMessageService.SendNotEnoughCreditsMailForTransportOrder(null, _workContext.WorkingLanguage.Id);
                            }

                            break;
                        case 2: // Deny
                            // The deny status is chosen by its own positional flags; only the log
                            // entry and message text are prepared here, the status is written
                            // after the switch.
                            _biddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, null, true, null, true).FirstOrDefault();
                            if (_biddingStatus != null)
                            {
                                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingDeny.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Deny"), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.Id);

                                messageText = string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Denied.UserMessage." + (transportRequestBidding.TransportRequest.TransportRequestType == TransportRequestType.Spot ? "Spot" : "Project")), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(transportRequestBidding.TotalBiddingAmount.Value, true, transportRequestBidding.Currency) : null);
                                isMessageSend = true;
                            }
                            break;
                        case 3: // Revise
                            // A MaxBidReviseCount of 0 means no limit; with a limit of 2 a bid
                            // revised twice can no longer be sent back.
                            if (_transportSettings.MaxBidReviseCount == 0 || transportRequestBidding.RevisedCount < _transportSettings.MaxBidReviseCount)
                            {
                                // When the limit is reached this lookup is skipped, the status
                                // stays null and the answer is the status-not-found text.
                                _biddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, null, null, null, null, true).FirstOrDefault();
                                if (_biddingStatus != null)
                                {
                                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingRevise.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Revise"), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.Id);

                                    messageText = string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Revised.UserMessage." + (transportRequestBidding.TransportRequest.TransportRequestType == TransportRequestType.Spot ? "Spot" : "Project")), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.TotalBiddingAmount.HasValue ? _priceFormatter.FormatPrice(transportRequestBidding.TotalBiddingAmount.Value, true, transportRequestBidding.Currency) : null);
                                    isMessageSend = true;
                                }
                            }

                            break;
                        case 4: // Invite
                            
                            // The invitation status comes from its own flag combination, and the
                            // log entry also names the bidding company.
                            _biddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, false, true, false, false, false, false, true).FirstOrDefault();
                            if (_biddingStatus != null)
                            {
                                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingInvite.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Invite"), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.BiddingCompany.CompanyName, transportRequestBidding.Id);

                                messageText = string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Invited.UserMessage"), transportRequestBidding.TransportRequest.TransportRequestNumber);
                                isMessageSend = true;
                            }

                            break;
                    }

                    // A null status means the chosen branch did not go ahead, and this text
                    // replaces any message set earlier in that branch.
                    if (_biddingStatus == null)
                    {
                        message = _localizationService.GetResource("Web.TransportRequests.Biddings.Status.NotFound");
                    }
                    
                    // Only a branch that found its status sets isMessageSend, so _biddingStatus is
                    // non-null here; the bid takes that status and the bidder is messaged, with no
                    // bid link for invitations (status 4).
                    if (isMessageSend)
                    {
                        transportRequestBidding.TransportRequestBiddingStatusId = _biddingStatus.Id;
                        _transportRequestBiddingService.UpdateTransportRequestBidding(transportRequestBidding);

                        //send system message
                        _userMessageService.SendMessage(
                            "",
                            messageText,
                            _workContext.CurrentUser.Id,
                            new[] { transportRequestBidding.BiddingUserId },
                            true,
                            false,
                            status == 4 ? (int?)null : transportRequestBidding.Id,
                            transportRequestBidding.TransportRequestId,
                            transportorderId);

                        success = true;
                        message = "";
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.Biddings.NotFound");
                }
            }

            // TrId is 0 when the bid was not loaded or the permission failed, and the request id
            // otherwise.
            return Json(new
            {
                Status = success,
                Message = message,
                TrId = transportRequestId
            });
        }

        /// <summary>
        /// Pre-check used before the bid form is shown: it applies the same license and
        /// existing-bid rules as the Create post without saving anything.
        /// </summary>
        [HttpPost]
        public ActionResult CheckBiddingStatus(int transportRequestId)
        {
            bool success = false;
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestBiddings");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);

                if (transportRequest != null)
                {
                    // valid gates the existing-bid lookup, so a license failure is reported in
                    // place of any existing-bid text.
                    var valid = true;

                    if (_transportSettings.UsersCanChooseRequiredLicenses && !string.IsNullOrWhiteSpace(transportRequest.RequiredLicenseIds))
                    {
                        var companyTransportationLicenses = _workContext.CurrentUser.Company.CompanyTransportationLicenses;
                        if (companyTransportationLicenses != null && companyTransportationLicenses.Count > 0)
                        {
                            var requiredLicenseIds = Array.ConvertAll(transportRequest.RequiredLicenseIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                            if (!companyTransportationLicenses.Any(x => requiredLicenseIds.Contains(x.TransportationLicenseId)))
                            {
                                valid = false;
                                message = _localizationService.GetResource("Web.Companies.TransportationLicenses.Required");
                            }
                        }
                        else
                        {
                            valid = false;
                            message = _localizationService.GetResource("Web.Companies.TransportationLicenses.NotFound");
                        }
                    }
                    
                    if(valid)
                    {
                        // Succeeds only when the current company has no bid yet on this request,
                        // as found by the status-based lookup.
                        if (_transportRequestBiddingService.GetTransportRequestBiddingsByStatus(transportRequestId, _workContext.CurrentUser.CompanyId).FirstOrDefault() == null)
                        {
                            success = true;
                            message = "";
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.TransportRequests.Biddings.Exist");
                        }
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                }
            }

            return Json(new
            {
                Result = success,
                ErrorMessage = message
            });
        }

        /// <summary>
        /// Moves a bid into the first status the unfiltered status list returns, unless its current
        /// status is closed, and tells the request owner.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestBiddingCancel(int biddingId)
        {
            bool success = false;
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestBiddings");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
            {
                var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(biddingId);

                if (transportRequestBidding != null)
                {
                    // Bids whose status is marked closed cannot be cancelled and return the
                    // is-closed text.
                    if (!transportRequestBidding.TransportRequestBiddingStatus.IsBiddingClosed)
                    {
                        // No filter is passed, so the target status is whatever the service
                        // returns first.
                        var status = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus().FirstOrDefault();

                        if (status != null)
                        {
                            transportRequestBidding.TransportRequestBiddingStatusId = status.Id;
                            _transportRequestBiddingService.UpdateTransportRequestBidding(transportRequestBidding);

                            //activity log
                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestBiddingCancel.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestBidding.Cancel"), transportRequestBidding.TransportRequest.TransportRequestNumber, transportRequestBidding.Id);

                            //send system message
                            _userMessageService.SendMessage(
                                "",
                                string.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Cancel.UserMessage"), transportRequestBidding.TransportRequest.TransportRequestNumber),
                                _workContext.CurrentUser.Id,
                                new[] { transportRequestBidding.TransportRequest.UserId },
                                true,
                                false,
                                transportRequestBidding.Id,
                                transportRequestBidding.TransportRequestId);

                            // Success is reported only after the update, the log entry and the
                            // owner's message.
                            success = true;
                            message = "";
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.TransportRequests.BiddingStatus.CancelNotFound");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportRequests.Biddings.IsClosed");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.Biddings.NotFound");
                }
            }

            return Json(new
            {
                Result = success,
                ErrorMessage = message
            });
        }

        /// <summary>
        /// Returns the bid's detail view rendered to HTML inside JSON, for display without a page
        /// load.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestBiddingDetail(int biddingId)
        {
            bool success = false;
            string result = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestBiddings");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestBiddings))
            {
                var transportRequestBidding = _transportRequestBiddingService.GetTransportRequestBiddingById(biddingId);

                if (transportRequestBidding != null)
                {
                    var model = transportRequestBidding.ToModel();
                    _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(model, transportRequestBidding.TransportRequest);

                    success = true;
                    // Content holds the rendered partial on success and a localized error text
                    // otherwise, with Status telling the client which.
                    result = RenderPartialViewToString("~/Views/TransportRequestBidding/_DetailView.cshtml", model);
                }
                else
                {
                    result = _localizationService.GetResource("Web.TransportRequests.Bidding.NotFound");    
                }
            }

            return Json(new
            {
                Status = success,
                Content = result
            });
        }
        #endregion

        #region Dashboard
        /// <summary>
        /// Feeds a chart of the current company's own bids per day for the eight days before today,
        /// plus a count of its live bids.
        /// </summary>
        [HttpPost]
        public ActionResult MyTransportRequestBiddingsDashboard()
        {
            var labels = new List<string>();
            var data = new List<int>();
            var dtToday = DateTime.Today;
            // Day names come from the working language's culture, while the date in brackets is
            // formatted with the thread's current culture.
            var dtf = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).DateTimeFormat;

            // The loop runs from eight days ago up to yesterday; if today is the 10th the labels
            // cover the 2nd through the 9th, eight entries.
            var dtWeekStart = dtToday.AddDays(-8);
            do
            {
                // Each label is the abbreviated day name followed by the short date, such as a
                // name and its date in brackets.
                labels.Add($"{dtf.GetAbbreviatedDayName(dtWeekStart.DayOfWeek)} ({dtWeekStart:d})");

                // Each day's count asks the service for bids dated from that day to the next, then
                // drops bids on cancelled requests and cancelled bids.
                var bidCount = _transportRequestBiddingService.GetAllTransportRequestBiddings(biddingCompanyId: _workContext.CurrentUser.CompanyId, biddingDateFrom: dtWeekStart, biddingDateTo: dtWeekStart.AddDays(1))
                    .Where(x => !x.TransportRequest.TransportRequestStatus.IsCancelled && !x.TransportRequestBiddingStatus.IsBiddingCancelled)
                    .ToList();

                data.Add(bidCount.Count());

                dtWeekStart = dtWeekStart.AddDays(1);

            } while (dtWeekStart < dtToday);

            // The headline count takes all the company's bids and keeps those on published
            // requests that are not cancelled.
            var dashboardBidCount = _transportRequestBiddingService.GetAllTransportRequestBiddings(biddingCompanyId: _workContext.CurrentUser.CompanyId);

            return Json(new
            {
                Labels = labels,
                Values = data,
                DashboardBiddingCount = dashboardBidCount.Where(x => x.TransportRequest.TransportRequestStatus.IsPublished && !x.TransportRequestBiddingStatus.IsBiddingCancelled).Count()
            });
        }

        /// <summary>
        /// Feeds the request owner's chart: bids still in the default status on the company's
        /// unexpired requests, per day for the past eight days, plus today's count.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestBiddingsDashboard()
        {
            var labels = new List<string>();
            var data = new List<int>();
            var dtToday = DateTime.Today;
            var dtf = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).DateTimeFormat;

            // Only bids still in the default status are counted, so accepted, denied or revised
            // bids drop out of the chart.
            var _defaultBiddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(isDefaultStatus: true).FirstOrDefault();
            
            // The positional arguments limit the requests to the current company and user; the
            // Where then keeps requests with no expiry date or one after today.
            var requests = _transportRequestService.GetAllTransportRequests(
                _workContext.CurrentUser.CompanyId,
                null,
                null,
                null,
                null,
                false,
                false,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                _workContext.CurrentUser).Where(x => 
                x.TransportRequestExpireDate == null || 
                (x.TransportRequestExpireDate != null && x.TransportRequestExpireDate > dtToday));

            // Same eight-day window as the other dashboard, ending yesterday.
            var dtWeekStart = dtToday.AddDays(-8);
            do
            {
                labels.Add($"{dtf.GetAbbreviatedDayName(dtWeekStart.DayOfWeek)} ({dtWeekStart:d})");

                // Per day, sums over all kept requests the bids whose date lies from that day's
                // midnight to the next midnight, both ends included.
                var result = requests.Sum(x => x.TransportRequestBiddings.Where(y => 
                    y.TransportRequestBiddingStatusId == _defaultBiddingStatus.Id && 
                    y.BiddingDate >= dtWeekStart && 
                    y.BiddingDate <= dtWeekStart.AddDays(1)).Count());

                data.Add(result);

                dtWeekStart = dtWeekStart.AddDays(1);

            } while (dtWeekStart < dtToday);

            // The headline figure counts only today's default-status bids, so it is not part of
            // the eight-day series.
            var dashboardBidCount = requests.Sum(x => x.TransportRequestBiddings.Where(y =>
                y.TransportRequestBiddingStatusId == _defaultBiddingStatus.Id &&
                y.BiddingDate >= dtToday &&
                y.BiddingDate <= dtToday.AddDays(1)).Count());

            return Json(new
            {
                Labels = labels,
                Values = data,
                DashboardBiddingCount = dashboardBidCount
            });
        }
        #endregion
    }
}
