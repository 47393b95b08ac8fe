/*
 * Manages the list of transport vehicle statuses: a permission-gated page, Telerik grid actions
 * that page through, insert, update and delete statuses, and a JSON source of status options for
 * drop-downs. The page action shows an access-denied view when the user lacks
 * ManageTransportVehicleStatuses, while the grid actions throw UnauthorizedAccessException.
 * Insert, update and delete each end by calling TransportVehicleStatusList with the same
 * GridCommand, so the grid gets its refreshed page in the same reply, and the permission is
 * checked a second time there. Each change that succeeds is logged as a user activity and raises a
 * success notice kept for the next request. The options action makes no permission check and
 * answers GET requests as well.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportVehicleStatusController : BaseSystemController
    {
		#region Fields

        private readonly ITransportVehicleStatusService _transportVehicleStatusService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

		#endregion

		#region Constructors

        public TransportVehicleStatusController(ITransportVehicleStatusService transportVehicleStatusService,
            IPermissionService permissionService,
            IUserActivityService userActivityService, ILocalizationService localizationService, IWorkContext workContext)
        {
            this._transportVehicleStatusService = transportVehicleStatusService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Only renders the view; the grid inside it fetches its rows through
        /// TransportVehicleStatusList.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleStatuses))
                return AccessDeniedView();

            return View();
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleStatusList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleStatuses))
                throw new UnauthorizedAccessException("ManageTransportVehicleStatuses");

            // The grid's 1-based page becomes the service's 0-based index, so Page 1 with PageSize
            // 10 asks for pageIndex 0, and TotalCount gives the grid the full row count for
            // paging.
            var transportVehicleStatus = this._transportVehicleStatusService.GetTransportVehicleStatuses(pageIndex: command.Page - 1, pageSize: command.PageSize);
            var gridModel = new GridModel<TransportVehicleStatusModel>
            {
                Data = transportVehicleStatus.Select(x => { return x.ToModel(); }),
                Total = transportVehicleStatus.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleStatusInsert(GridCommand command, TransportVehicleStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleStatuses))
                throw new UnauthorizedAccessException("ManageTransportVehicleStatuses");

            // An invalid model is skipped without any error reply; the grid just gets the
            // unchanged list back.
            if (ModelState.IsValid)
            {
                var item = model.ToEntity();
                item.CreatedByUserId = _workContext.CurrentUser.Id;

                this._transportVehicleStatusService.InsertTransportVehicleStatus(item);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleStatusInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleStatus.Insert"), item.TransportVehicleStatusName);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleStatus.Insert.Success"), persistForTheNextRequest: true);
            }

            return TransportVehicleStatusList(command);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleStatusUpdate(GridCommand command, TransportVehicleStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleStatuses))
                throw new UnauthorizedAccessException("ManageTransportVehicleStatuses");

            // The lookup comes before the ModelState check, so an unknown id throws
            // ArgumentException even when the posted model is also invalid.
            var item = this._transportVehicleStatusService.GetTransportVehicleStatusById(model.Id);
            if (item == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportVehicleStatus.IdNotFound"));

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than building a new one,
                // then stamps the current user as the last updater.
                item = model.ToEntity(item);
                item.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                this._transportVehicleStatusService.UpdateTransportVehicleStatus(item);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleStatusUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleStatus.Update"), item.Id, item.TransportVehicleStatusName);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleStatus.Update.Success"), persistForTheNextRequest: true);
            }

            return TransportVehicleStatusList(command);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleStatusDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleStatuses))
                throw new UnauthorizedAccessException("ManageTransportVehicleStatuses");

            var item = this._transportVehicleStatusService.GetTransportVehicleStatusById(id);
            if (item == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportVehicleStatus.IdNotFound"));

            if (ModelState.IsValid)
            {
                // The name is copied before the delete so the activity log can still name the
                // removed status.
                var transportVehicleStatusName = item.TransportVehicleStatusName;

                this._transportVehicleStatusService.DeleteTransportVehicleStatus(item);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleStatusDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleStatus.Delete"), transportVehicleStatusName);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleStatus.Delete.Success"), persistForTheNextRequest: true);
            }

            return TransportVehicleStatusList(command);
        }

        /// <summary>
        /// Builds id/text/selected items for a drop-down, optionally narrowed by isWorking; a null
        /// isWorking is passed straight on to the service.
        /// </summary>
        public ActionResult AllTransportVehicleStatuses(string label, int? selectedId, bool? isWorking)
        {
            var transportVehicleStatuses = this._transportVehicleStatusService.GetTransportVehicleStatuses(isWorking: isWorking);

            if (!String.IsNullOrWhiteSpace(label))
            {
                // A non-blank label becomes a first placeholder entry with Id 0, which always
                // sorts ahead of the real statuses.
                transportVehicleStatuses.Insert(0, new Core.Domain.TransportVehicles.TransportVehicleStatus
                {
                    TransportVehicleStatusName = label,
                    Id = 0
                });
            }

            var result = transportVehicleStatuses.Select(m => new
            {
                id = m.Id > 0 ? m.Id.ToString() : "",
                text = m.TransportVehicleStatusName,
                selected = (m.Id == selectedId)
            });
            // AllowGet is needed because the default JsonResult refuses GET requests, and this
            // action has no HttpPost attribute.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
