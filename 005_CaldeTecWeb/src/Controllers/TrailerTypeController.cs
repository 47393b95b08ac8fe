/*
 * Serves the trailer type management screen and its grid: a permission-gated list page, grid
 * actions that return paged JSON, insert, update and delete handlers, and an unpaged JSON list for
 * drop-downs. The insert, update and delete actions each check the ManageTrailerTypes permission
 * and change data through the trailer type service. When the change goes through, they write an
 * activity log entry and a success notification. They then call TrailerTypeList with the grid
 * command and a search model, so every response carries the refreshed current grid page.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Models.TrailerTypes;
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;


namespace CaldeTec.Web.Controllers
{
    public class TrailerTypeController : BaseSystemController
    {
        #region Constructor

        private readonly ITrailerTypeService _trailerTypeService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        private readonly IPermissionService _permissionService;

        public TrailerTypeController(
          ITrailerTypeService trailerTypeService,
          IWorkContext workContext,
          ILocalizationService localizationService,
          IUserActivityService userActivityService,
          IPermissionService permissionService
          )
        {
            this._trailerTypeService = trailerTypeService;
            this._workContext = workContext;
            this._localizationService = localizationService;
            this._userActivityService = userActivityService;
            this._permissionService = permissionService;
        }

        #endregion

        #region Action

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // This is a page request, so a missing permission yields the access denied view rather
            // than the exception thrown by the grid actions.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailerTypes))
                return AccessDeniedView();

            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerTypeList(GridCommand command, TrailerTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailerTypes))
                throw new UnauthorizedAccessException("ManageTrailerTypes");

            // The grid's page number is one-based and the service takes a zero-based page index,
            // so page 1 of size 10 asks for index 0 and page 3 asks for index 2. The name filter
            // comes from the posted list model.
            var trailerType = _trailerTypeService.GetTrailerTypes(model.SearchTrailerTypeName, true, command.Page - 1, command.PageSize);

            // Total comes from the paged result's TotalCount rather than from the rows on this
            // page, and the grid uses it for its pager.
            var gridModel = new GridModel<TrailerTypeModel>
            {
                Data = trailerType.Select(x => x.ToModel<TrailerType, TrailerTypeModel>()),
                Total = trailerType.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerTypeInsert(GridCommand command, TrailerTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailerTypes))
                throw new UnauthorizedAccessException("ManageTrailerTypes");

            // When validation fails nothing is saved, logged or notified, but the grid still
            // receives its current page below.
            if (ModelState.IsValid)
            {
                var trailerType = model.ToEntity<TrailerTypeModel, TrailerType>();
                // The creator is stamped from the signed-in user just before the insert.
                trailerType.CreatedByUserId = _workContext.CurrentUser.Id;
                _trailerTypeService.InsertTrailerType(trailerType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TrailerTypes.Insert"), trailerType.TrailerTypeName);

                SuccessNotification(_localizationService.GetResource("Web.TrailerTypes.Insert.Success"));
            }
            // Re-runs the list action with the posted list model so the grid reloads under its
            // current search filter; this also repeats the permission check.
            return TrailerTypeList(command, model.ListModel);

        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerTypeUpdate(GridCommand command, TrailerTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailerTypes))
                throw new UnauthorizedAccessException("ManageTrailerTypes");

            // The entity is loaded before validation is checked, so an unknown id throws even when
            // the posted model is invalid.
            var trailerType = _trailerTypeService.GetTrailerTypeById(model.Id);
            if (trailerType == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TrailerTypes.IdNotFound"));

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the entity loaded above rather than onto a new
                // instance, and that same instance is then saved and logged.
                trailerType = model.ToEntity(trailerType);
                trailerType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _trailerTypeService.UpdateTrailerType(trailerType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TrailerTypes.Update"), trailerType.Id, trailerType.TrailerTypeName);

                SuccessNotification(_localizationService.GetResource("Web.TrailerTypes.Update.Success"));
            }
            return TrailerTypeList(command, model.ListModel);

        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerTypeDelete(GridCommand command, int id, TrailerTypeListModel listModel)
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailerTypes))
                throw new UnauthorizedAccessException("ManageTrailerTypes");

            var trailerType = _trailerTypeService.GetTrailerTypeById(id);

            if (trailerType == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TrailerTypes.IdNotFound"));

            // The name is read before the delete call, so the activity log entry below does not
            // depend on the entity's state afterward.
            var deletedTrailerTypeName = trailerType.TrailerTypeName;

            _trailerTypeService.DeleteTrailerType(trailerType, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerTypeDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TrailerTypes.Delete"), deletedTrailerTypeName);

            SuccessNotification(_localizationService.GetResource("Web.TrailerTypes.Delete.Success"));
            return TrailerTypeList(command, listModel);
        }

        public ActionResult AllTrailerTypes(string label, int selectedId)
        {
            // Page index 0 with int.MaxValue as the page size fetches every trailer type in one
            // page, with no name filter.
            var trailerType = _trailerTypeService.GetTrailerTypes(null, false, 0, int.MaxValue);
            // An optional placeholder entry goes first, with Id 0.
            if (!string.IsNullOrWhiteSpace(label))
                trailerType.Insert(0, new TrailerType { TrailerTypeName = label, Id = 0 });

            // Id 0 becomes an empty string value, so the placeholder posts nothing. The selected
            // flag marks the row whose Id equals selectedId; for example, selectedId 0 selects the
            // placeholder when one was added.
            var queryResult = trailerType.Select(m => new { id = m.Id > 0 ? m.Id.ToString() : "", name = m.TrailerTypeName, selected = m.Id == selectedId }).ToList();
            // AllowGet is needed because JsonResult otherwise refuses GET requests, and this
            // action is not limited to POST.
            return new JsonResult { Data = queryResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
