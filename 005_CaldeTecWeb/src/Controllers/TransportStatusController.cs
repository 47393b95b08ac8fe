/*
 * Backs the admin grid for transport statuses and a JSON option list for dropdowns. Every grid
 * action needs the ManageTransportStatuses permission and answers with a fresh page of grid JSON
 * built by TransportStatusList. Insert and update reject a description that matches another
 * status, ignoring case. Update and delete also require IsSystemAdmin(true) on the current user
 * and return plain localized text when it fails. The same check marks grid rows as editable.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Transport;
using Telerik.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Web.Controllers
{
    public class TransportStatusController : BaseSystemController
    {
        #region Fields

        private readonly ITransportStatusService _transportStatusService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only to ask whether the current user is a system admin; this controller stamps no
        /// user Ids on the records.
        /// </summary>
        private readonly IWorkContext _workContext;

        #endregion

        #region Constructors

        public TransportStatusController(ITransportStatusService transportStatusService, IPermissionService permissionService,
            IUserActivityService userActivityService, ILocalizationService localizationService, IWorkContext workContext)
        {
            this._transportStatusService = transportStatusService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            // Sends both the Index and List URLs to the same page.
            return RedirectToAction("List");
        }

        /// <summary>
        /// List page
        /// </summary>
        /// <returns></returns>
        public ActionResult List()
        {
            // The page needs no model, because the grid loads its rows afterwards through
            // TransportStatusList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportStatuses))
                return AccessDeniedView();
            
            return View();
        }

        /// <summary>
        /// Grid
        /// </summary>
        /// <param name="command">Telerik Grid DataSourceResult command</param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportStatusList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportStatuses))
                throw new UnauthorizedAccessException("ManageTransportStatuses");

            // Converts the grid's 1-based Page to the service's 0-based pageIndex, so Page 1
            // fetches index 0.
            var list = _transportStatusService.GetAllTransportStatus(pageIndex: command.Page - 1, pageSize: command.PageSize);
            var gridModel = new GridModel<TransportStatusModel>
            {
                Data = list.Select(x =>
                {
                    var model = x.ToModel();
                    // The admin check is made for each row but gives the same answer for all of
                    // them. For other users, IsEditable keeps whatever value ToModel set.
                    if (_workContext.CurrentUser.IsSystemAdmin(true))
                    {
                        model.IsEditable = true;
                    }
                    return model;
                }),
                Total = list.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Insert TransportStatus
        /// </summary>
        /// <param name="command">Telerik Grid DataSourceResult command</param>
        /// <param name="model">TransportStatus</param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportStatusInsert(GridCommand command, TransportStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportStatuses))
                throw new UnauthorizedAccessException("ManageTransportStatuses");

            // Loads statuses without paging arguments and compares lowercased descriptions, so
            // posting "Loaded" when "loaded" exists counts as a duplicate.
            var transportStatus = _transportStatusService.GetAllTransportStatus().FirstOrDefault(x => x.TransportStatusDescription.ToLower() == model.TransportStatusDescription.ToLower());

            if (transportStatus == null)
            {
                //fill in entity values from the model
                transportStatus = model.ToEntity(transportStatus);

                _transportStatusService.InsertTransportStatus(transportStatus);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportStatusInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportStatus.Insert"), transportStatus.TransportStatusDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportStatus.Created"), persistForTheNextRequest: true);
            }
            else
            {
                // On a duplicate, only an error notification is queued, and the grid still
                // receives normal data from TransportStatusList.
                ErrorNotification(_localizationService.GetResource("Web.TransportStatus.Fields.TransportStatusDescription.Exists"), persistForTheNextRequest: true);
            }
            return TransportStatusList(command);
        }

        /// <summary>
        /// Update TransportStatus
        /// </summary>
        /// <param name="command">Telerik Grid DataSourceResult command</param>
        /// <param name="model">TransportStatus</param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportStatusUpdate(GridCommand command, TransportStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportStatuses))
                throw new UnauthorizedAccessException("ManageTransportStatuses");

            // An unknown Id throws before the duplicate and admin checks are made.
            var transportStatus = _transportStatusService.GetTransportStatusById(model.Id);
            if (transportStatus == null)
            {
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.status.found.with.specified.id"));
            }
            // Skips the row being edited, so saving status 4 with its own unchanged description is
            // not a duplicate, while matching any other row is.
            if (_transportStatusService.GetAllTransportStatus().FirstOrDefault(x => x.Id != model.Id && x.TransportStatusDescription.ToLower() == model.TransportStatusDescription.ToLower()) == null)
            {
                // Because the duplicate check comes first, a non-admin who posts a duplicate
                // description gets the "Exists" text rather than "NotEditable".
                if (_workContext.CurrentUser.IsSystemAdmin(true))
                {
                    //fill in entity values from the model
                    transportStatus = model.ToEntity(transportStatus);

                    _transportStatusService.UpdateTransportStatus(transportStatus);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportStatusUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportStatus.Update"), transportStatus.Id, transportStatus.TransportStatusDescription);

                    SuccessNotification(_localizationService.GetResource("Web.TransportStatus.Updated"), persistForTheNextRequest: true);
                }
                else
                {
                    // Returns a plain text body instead of grid JSON, and nothing is saved.
                    return Content(_localizationService.GetResource("Web.TransportStatus.NotEditable"));
                }
            }
            else
            {
                // A duplicate here returns plain text, unlike insert, which queues a notification
                // and still returns the grid.
                return Content(_localizationService.GetResource("Web.TransportStatus.Fields.TransportStatusDescription.Exists"));
            }
            return TransportStatusList(command);
        }

        /// <summary>
        /// Delete TransportStatus
        /// </summary>
        /// <param name="command">Telerik Grid DataSourceResult command</param>
        /// <param name="id">Identifier</param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportStatusDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportStatuses))
                throw new UnauthorizedAccessException("ManageTransportStatuses");

            var transportStatus = _transportStatusService.GetTransportStatusById(id);
            if (transportStatus == null)
            {
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.status.found.with.specified.id"));
            }
            // Delete has no duplicate check; only admins reach the delete, and others get plain
            // text back.
            if (_workContext.CurrentUser.IsSystemAdmin(true))
            {
                // The description is read before the delete call, and the activity log uses this
                // copy.
                var transportDescription = transportStatus.TransportStatusDescription;
                _transportStatusService.DeleteTransportStatus(transportStatus);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportStatusDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportStatus.Delete"), transportDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportStatus.Deleted"), persistForTheNextRequest: true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportStatus.NotEditable"));
            }
            // Returns a refreshed grid page after a successful delete.
            return TransportStatusList(command);
        }

        /// <summary>
        /// The loading and unloading flags default to null and are passed straight to the service
        /// with showActive set to false. A non-blank label becomes a first option with Id 0, which
        /// is written as an empty id string.
        /// </summary>
        public ActionResult AllTransportStatuses(string label, int selectedId, bool? isForLoading = null, bool? isForUnloading = null)
        {
            var ltTransportStatuses = this._transportStatusService.GetAllTransportStatus(isForLoading: isForLoading, isForUnloading: isForUnloading, showActive: false);
            if (!String.IsNullOrWhiteSpace(label))
                ltTransportStatuses.Insert(0, new Core.Domain.Transport.TransportStatus() { TransportStatusDescription = label, Id = 0 });

            var result = (from m in ltTransportStatuses
                          select new { id = m.Id > 0 ? m.Id.ToString() : "", text = m.TransportStatusDescription, selected = m.Id == selectedId }).ToList();

            // ASP.NET MVC's JsonResult refuses GET requests unless AllowGet is set, and dropdowns
            // can call this action with GET.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion
    }
}
