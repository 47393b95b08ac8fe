/*
 * Serves the admin pages and Telerik grid endpoints for transport types, plus a JSON list for
 * dropdowns. The list, insert, update and delete grid actions all check the ManageTransportTypes
 * permission before doing anything. Insert, update and delete then call the transport type
 * service, record a user activity with a localized message and the type's name, and queue a
 * success notification. Each of these write actions ends by calling TransportTypeList, so the grid
 * always gets back the full refreshed data set. AllTransportTypes has no permission check and
 * builds a selectable list from the service, with an optional placeholder entry and a default
 * selection taken from the transport settings.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Web.Models.Transport;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportTypeController : BaseSystemController
    {
        private readonly ITransportTypeService _transportTypeService;
        private readonly IPermissionService _permissionService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies DefaultTransportTypeId, which AllTransportTypes uses when the caller passes no
        /// selected id.
        /// </summary>
        private readonly TransportSettings _transportSettings;

        public TransportTypeController(ITransportTypeService transportTypeService, IPermissionService permissionService, 
            IWorkContext workContext, IUserActivityService userActivityService, ILocalizationService localizationService, TransportSettings transportSettings)
        {
            this._transportTypeService = transportTypeService;
            this._permissionService = permissionService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._transportSettings = transportSettings;
        }

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // A failed check on this full page renders the access-denied view, while the grid
            // actions below throw UnauthorizedAccessException instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportTypes))
                return AccessDeniedView();

            return View();
        }
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportTypeList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportTypes))
                throw new UnauthorizedAccessException("ManageTransportTypes");

            // Total is taken from the same list that feeds Data, so the count the grid shows
            // matches the rows sent.
            var transportTypeList = _transportTypeService.GetTransportTypes(null, null, true, null);
            var gridModel = new GridModel<TransportTypeModel>
            {
                Data = transportTypeList.Select(x => x.ToModel()),
                Total = transportTypeList.Count
            };
            return Json(gridModel);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportTypeInsert(GridCommand command, TransportTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportTypes))
                throw new UnauthorizedAccessException("ManageTransportTypes");

            // If the model is invalid, nothing is saved and no activity is logged, but the grid
            // data is still returned below.
            if (ModelState.IsValid)
            {
                var transportType = model.ToEntity();

                // On insert, both the creator and the last updater are stamped with the current
                // user.
                transportType.CreatedByUserId = _workContext.CurrentUser.Id;
                transportType.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _transportTypeService.InsertTransportType(transportType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportTypeInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportTypes.Insert"), transportType.TransportTypeName);

                SuccessNotification(_localizationService.GetResource("Web.TransportTypes.Insert.Success"));
            }

            // Returning the list action sends the whole refreshed grid, including the new row,
            // back as JSON.
            return TransportTypeList(command);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportTypeUpdate(GridCommand command, TransportTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportTypes))
                throw new UnauthorizedAccessException("ManageTransportTypes");

            // The lookup runs before the ModelState check, so an unknown id throws even when the
            // posted model is also invalid.
            var transportType = _transportTypeService.GetTransportTypeById(model.Id);
            if (transportType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.types.found.with.specified.id"));

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity. Only LastUpdatedByUserId is
                // stamped here, and the creator set at insert is not reassigned.
                transportType = model.ToEntity(transportType);

                transportType.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _transportTypeService.UpdateTransportType(transportType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportTypes.Update"), transportType.Id, transportType.TransportTypeName);

                SuccessNotification(_localizationService.GetResource("Web.TransportTypes.Update.Success"));
            }

            return TransportTypeList(command);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportTypeDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportTypes))
                throw new UnauthorizedAccessException("ManageTransportTypes");

            // Delete takes only the id and has no ModelState check, so a found entity is always
            // deleted.
            var transportType = _transportTypeService.GetTransportTypeById(id);
            if (transportType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.status.found.with.specified.id"));

            // The name is captured before deletion so the activity log can still use it after the
            // entity is removed.
            var activityMsg = transportType.TransportTypeName;

            _transportTypeService.DeleteTransportType(transportType, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportTypeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportTypes.Delete"), activityMsg);

            SuccessNotification(_localizationService.GetResource("Web.TransportTypes.Delete.Success"));

            return TransportTypeList(command);
        }
        /// <summary>
        /// This action answers GET requests and does no permission check, unlike the grid actions.
        /// </summary>
        public ActionResult AllTransportTypes(string label, int? selectedId)
        {
            var transportTypes = _transportTypeService.GetTransportTypes(null, null, false, null);
            // With no caller choice the configured default is used, so selectedId.Value below
            // always has a value.
            if (selectedId == null)
            {
                selectedId = _transportSettings.DefaultTransportTypeId;
            }

            if (!String.IsNullOrWhiteSpace(label))
            {
                // The placeholder is inserted at the front with Id 0, which becomes an empty Value
                // below. It is marked selected only when selectedId is 0.
                transportTypes.Insert(0, new TransportType() { TransportTypeName = label, Id = 0 });
            }

            // Example: with label "Select" and no selectedId, and a configured default of 3, the
            // result starts with {Value "", Text "Select", Selected false}. The type with Id 3
            // gets Value "3" and Selected true.
            var countryList = transportTypes
                .Select(m => new
                {
                    Value = m.Id > 0 ? m.Id.ToString() : "",
                    Text = m.TransportTypeName,
                    Selected = m.Id == selectedId.Value,
                    IsDescriptionField = m.IsDescriptionField,
                    IsHazardous = m.IsHazardous
                })
                .ToList();

            // The list is wrapped with a fixed Success flag and "OK" message rather than being
            // returned as a bare array.
            var result = new { Success = true, Message = "OK", Data = countryList };
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
