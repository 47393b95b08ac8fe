/*
 * Serves the pages and Telerik grid endpoints for managing transport request statuses and for
 * listing transport requests. Every action except Index first checks a permission through
 * _permissionService: full-page actions return the access-denied view, and most grid actions throw
 * instead. The status insert, update and delete actions end by calling TransportRequestStatusList
 * with the same GridCommand, so a successful change answers with the refreshed page of statuses.
 * Status changes made through update and delete are limited to system administrators, and status
 * descriptions are compared case-insensitively to keep them unique. The List and MyRequests pages
 * also count the user's requests under each status.
 */
namespace CaldeTec.Web.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.Mvc;
    using Core;
    using Core.Domain.Logging;
    using Core.Domain.TransportRequests;
    using Core.Domain.Transport;
    using Core.Domain.Users;
    using FluentValidation;
    using Services.Common;
    using Services.Helpers;
    using Services.Localization;
    using Services.Logging;
    using Services.Materials;
    using Services.Reports;
    using Services.TransportOrders.Abstract;
    using Services.TransportRequests;
    using Services.Users;
    using Services.TransportVehicles.Abstract;
    using Services.Security;
    using Telerik.Web.Mvc;
    using Web.Factories.Abstract;
    using Web.Framework.Controllers;
    using Web.Models.TransportRequests;
    using Services.Messages;

    public partial class TransportRequestController : BaseSystemController
    {
        #region Request Statuses

        /// <summary>
        /// Renders the status management page; as a full page request it returns the access-denied
        /// view instead of throwing.
        /// </summary>
        public ActionResult RequestStatuses()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestStatuses))
                return AccessDeniedView();

            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestStatusList(GridCommand command)
        {
            // Grid endpoints answer with JSON, so a failed permission check throws, and the
            // exception message carries the permission name.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestStatuses))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestStatuses));

            // GridCommand.Page is 1-based while the service takes a zero-based index, so grid page
            // 3 with PageSize 10 becomes pageIndex 2.
            var statusList = _transportRequestService.GetAllTransportRequestStatus(
                statusDescription: null,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize
            );

            // Data holds only the current page, while Total uses TotalCount so the grid can size
            // its pager over every status.
            var gridModel = new GridModel<TransportRequestStatusModel>
            {
                Data = statusList.Select(x =>
                {
                    var m = x.ToModel();
                    // Only system admins see rows as editable; other users keep the model's
                    // default. Update and delete check the same condition on the server.
                    if (_workContext.CurrentUser.IsSystemAdmin())
                        m.IsEditable = true;

                    return m;
                }),
                Total = statusList.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestStatusInsert(GridCommand command, TransportRequestStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestStatuses))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestStatuses));

            // Loads all statuses and lowercases both descriptions, so "Open" and "OPEN" count as
            // the same status. ToLower is called on the submitted description, so it must not be
            // null.
            var statusEntity = _transportRequestService.GetAllTransportRequestStatus().FirstOrDefault(x => x.StatusDescription.ToLower() == model.StatusDescription.ToLower());
            if (statusEntity == null)
            {
                // statusEntity is null in this branch, so the mapping has no existing entity to
                // update; its result is the entity that gets inserted.
                statusEntity = model.ToEntity(statusEntity);
                _transportRequestService.InsertTransportRequestStatus(statusEntity);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestStatusInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestStatus.Insert"), statusEntity.StatusDescription);

                // The notification is queued before the refreshed grid data is returned below.
                SuccessNotification(_localizationService.GetResource("Web.TransportRequest.Status.Created"));
            }
            else
            {
                // A duplicate description answers with plain localized text instead of grid JSON,
                // and nothing is inserted.
                return Content(_localizationService.GetResource("Web.TransportRequest.Status.Fields.StatusDescription.Exists"));
            }
            // Reuses the list action with the caller's paging, which runs the permission check
            // again and returns the current page including the new row.
            return TransportRequestStatusList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestStatusUpdate(GridCommand command, TransportRequestStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestStatuses))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestStatuses));

            // An unknown id throws rather than returning a message, before any duplicate or admin
            // check runs.
            var statusEntity = _transportRequestService.GetTransportRequestStatusById(model.Id);
            if (statusEntity == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.status.found"));

            // The row's own Id is excluded, so saving status 4 unchanged, or changing "open" to
            // "Open" on status 4 alone, does not count as a duplicate.
            var alreadyExistsStatusEntity = _transportRequestService.GetAllTransportRequestStatus().FirstOrDefault(x => x.Id != model.Id && x.StatusDescription.ToLower() == model.StatusDescription.ToLower());
            if (alreadyExistsStatusEntity == null)
            {
                // The duplicate check comes first, so a non-admin who submits a duplicate
                // description gets the Exists message rather than NotEditable.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    // Maps the submitted values onto the loaded entity, which is then passed to
                    // the update call.
                    statusEntity = model.ToEntity(statusEntity);
                    _transportRequestService.UpdateTransportRequestStatus(statusEntity);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestStatusUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestStatus.Update"), statusEntity.Id, statusEntity.StatusDescription);

                    SuccessNotification(_localizationService.GetResource("Web.TransportRequest.Status.Updated"));
                }
                else
                {
                    // Non-admins get text back, and the status is left unchanged.
                    return Content(_localizationService.GetResource("Web.TransportRequest.Status.NotEditable"));
                }
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportRequest.Status.Fields.StatusDescription.Exists"));
            }
            return TransportRequestStatusList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestStatusDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestStatuses))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportRequestStatuses));

            // The lookup happens before the admin check, so an unknown id throws for every caller.
            var statusToDelete = _transportRequestService.GetTransportRequestStatusById(id);
            if (statusToDelete == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.request.status.found"));

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The description is read before deletion so the activity log entry can still name
                // the removed status.
                var description = statusToDelete.StatusDescription;
                _transportRequestService.DeleteTransportRequestStatus(statusToDelete);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestStatusDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestStatus.Delete"), description);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequest.Status.Deleted"));
            }
            else
            {
                // A non-admin delete request returns text, and the status stays in place.
                return Content(_localizationService.GetResource("Web.TransportRequest.Status.NotEditable"));
            }

            // Returns the refreshed page, which no longer contains the deleted row.
            return TransportRequestStatusList(command);
        }

        #endregion



        #region Fields

        /// <summary>
        /// Readonly dependencies, each set once by the constructor.
        /// </summary>
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserMessageService _userMessageService;
        private readonly IStringHelper _stringHelper;
        private readonly IMaterialService _materialService;
        private readonly IPdfService _pdfService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly IReportService _reportService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        /// <summary>
        /// A concrete generic helper for TransportRequestDestination is injected here, not an
        /// interface.
        /// </summary>
        private readonly GenericHelper<TransportRequestDestination> _ghTransportRequestDestination;
        private readonly TransportSettings _transportSettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores its arguments and does no null checks, so a null dependency shows up only
        /// when an action uses it.
        /// </summary>
        public TransportRequestController(
            ITransportRequestService transportRequestService,
            ITransportRequestDestinationService transportRequestDestinationService,
            ITransportOrderService transportOrderService,
            ITransportRequestModelFactory transportRequestModelFactory,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUserMessageService userMessageService,
            IStringHelper stringHelper,
            IMaterialService materialService,
            IPdfService pdfService,
            ITransportVehicleService transportVehicleService,
            IWorkflowMessageService workflowMessageService,
            ITransportRequestBiddingService transportRequestBiddingService,
            IReportService reportService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportOrderVehicleService transportOrderVehicleService,
            ITransportOrderStatusService transportOrderStatusService,
            GenericHelper<TransportRequestDestination> ghTransportRequestDestination,
            TransportSettings transportSettings
            )
        {
            _transportRequestService = transportRequestService;
            _transportRequestDestinationService = transportRequestDestinationService;
            _transportOrderService = transportOrderService;
            _transportRequestModelFactory = transportRequestModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _userMessageService = userMessageService;
            _stringHelper = stringHelper;
            _materialService = materialService;
            _pdfService = pdfService;
            _transportVehicleService = transportVehicleService;
            _workflowMessageService = workflowMessageService;
            _transportRequestBiddingService = transportRequestBiddingService;
            _reportService = reportService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportOrderVehicleService = transportOrderVehicleService;
            _transportOrderStatusService = transportOrderStatusService;
            _ghTransportRequestDestination = ghTransportRequestDestination;
            _transportSettings = transportSettings;
        }

        #endregion

        #region Methods

        #region Requests

        /// <summary>
        /// Sends the controller's default route to the request list page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Full list page: prepares the search model, then adds a per-status count of the user's
        /// requests for display.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests))
                return AccessDeniedView();

            var model = new TransportRequestListModel();
            _transportRequestModelFactory.PrepareTransportRequestListModel(model);

            //Groups by Request Status
            var statusList = _transportRequestService.GetAllTransportRequestStatus();
            // Restricted to the current user's company and its company category, and reads
            // CurrentUser.Company, so the user must have a company loaded.
            var transportRequests = _transportRequestService.GetAllTransportRequests(
                ownerCompanyId: _workContext.CurrentUser.CompanyId, targetingCategoryId: _workContext.CurrentUser.Company.CompanyCategoryId, currentUser: _workContext.CurrentUser);

            // Every status gets an entry, even with zero requests. With statuses Open(1) and
            // Closed(2) and requests of status 1, 1 and 2, the list becomes (Open, 2), (Closed,
            // 1). The requests are scanned once per status.
            foreach (var _status in statusList)
            {
                var totalStatus = transportRequests.Where(x => x.TransportRequestStatusId == _status.Id).Count();
                model.CountListByStatus.Add(new KeyValuePair<TransportRequestStatus, int>(_status, totalStatus));
            }

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestList(GridCommand command, TransportRequestListModel model)
        {
            // Unlike the status grid, a failed check here returns formatted text naming the
            // permission instead of throwing.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageTransportRequests)));

            _transportRequestService.GetAllTransportRequestStatus();

            // Takes the first destination type matching the loading flag combination and, below,
            // the first matching the unloading combination. Their Ids are read for every row, so
            // at least one of each must exist when rows are returned.
            var loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, true, null, true).FirstOrDefault();
            var unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, true, true).FirstOrDefault();

            // Every search field from the model is passed on as a filter, the request type id is
            // cast to the nullable enum, and the page is converted to a zero-based index as in the
            // status grid.
            var transportRequests = _transportRequestService.GetAllTransportRequests(
                ownerCompanyId: _workContext.CurrentUser.CompanyId,
                transportRequestType: (TransportRequestType?)model.SearchTransportRequestTypeId,
                transportVehicleTypeId: model.SearchTransportVehicleTypeId,
                transportVehicleBoxTypeId: model.SearchTransportVehicleBoxTypeId,
                transportRequestStatusId: model.SearchTransportRequestStatusId,
                countryId: model.SearchCountryId,
                cityId: model.SearchCityId,
                townId: model.SearchTownId,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, plannedLoadingDateFrom: model.SearchPlannedLoadingDateTimeFrom, plannedLodingDateTo: model.SearchPlannedLoadingDateTimeTo, totalTransportVolumeFrom: model.SearchTotalTransportVolumeFrom, totalTransportVolumeTo: model.SearchTotalTransportVolumeTo, totalTransportWeightFrom: model.SearchTotalTransportWeightFrom, totalTransportWeightTo: model.SearchTotalTransportWeightTo, transportRequestExpireDateFrom: model.SearchTransportRequestExpireDateFrom, transportRequestExpireDateTo: model.SearchTransportRequestExpireDateTo, targetingCategoryId: _workContext.CurrentUser.Company.CompanyCategoryId, currentUser: _workContext.CurrentUser
                );

            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = transportRequests.Select(x =>
                {
                    var m = x.ToModel();
                    // The factory fills the list-only fields of each row, using the loading and
                    // unloading type ids found above.
                    _transportRequestModelFactory.PrepareTransportRequestModelForList(m, x, loadingType.Id, unloadingType.Id);
                    return m;
                }),
                Total = transportRequests.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Shares the List action name; FormValueRequired picks this POST only when the form
        /// contains the go-to-request-by-number value.
        /// </summary>
        [HttpPost]
        [ActionName("List")]
        [FormValueRequired("go-to-request-by-number")]
        public ActionResult GoToRequest(TransportRequestListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests))
                return AccessDeniedView();

            // Looks up a single request by the number typed into the search form.
            var transportRequest = _transportRequestService.GetTransportRequestByNumber(model.SearchTransportRequestNumber);
            // An unknown number redirects to the home page rather than showing an error.
            if (transportRequest == null)
                return RedirectToRoute("HomePage");

            // Opens the detail page of the found request by its Id.
            return RedirectToAction("Detail", new { id = transportRequest.Id });
        }

        /// <summary>
        /// Needs the separate ManageMyTransportRequests permission and otherwise follows List,
        /// preparing the same model type and view counts.
        /// </summary>
        public ActionResult MyRequests()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return AccessDeniedView();

            var model = new TransportRequestListModel();
            _transportRequestModelFactory.PrepareTransportRequestListModel(model);

            //Groups by Request Status
            var statusList = _transportRequestService.GetAllTransportRequestStatus();
            // Passes the company id positionally and no targeting category, so the result set can
            // differ from List for the same user.
            var transportRequests = _transportRequestService.GetAllTransportRequests(
                _workContext.CurrentUser.CompanyId, currentUser: _workContext.CurrentUser);

            foreach (var _status in statusList)
            {
                var totalStatus = transportRequests.Where(x => x.TransportRequestStatusId == _status.Id).Count();
                model.CountListByStatus.Add(new KeyValuePair<TransportRequestStatus, int>(_status, totalStatus));
            }

            return View(model);
        }

        #endregion

        #endregion
    }
}
