/*
 * Manages units of measure through grid callbacks and serves a JSON unit list for dropdowns. The
 * List page shows an access-denied view when the ManageUnitOfMeasures permission is missing. The
 * grid actions instead throw UnauthorizedAccessException. Insert, update and delete each end by
 * calling UnitOfMeasureList with the same grid command, so the grid gets back the current page
 * already refreshed. Insert and update refuse a measure name that another unit already uses and
 * report it through an error notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Security;
using CaldeTec.Services.Logging;
using Telerik.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Common;
using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Web.Controllers
{
    public class UnitOfMeasureController : BaseSystemController
    {
        #region Fields

        private readonly IUnitOfMeasureService _unitOfMeasureService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Constructors

        public UnitOfMeasureController(IUnitOfMeasureService unitOfMeasureService,
            IPermissionService permissionService, IUserActivityService userActivityService,
            ILocalizationService localizationService)
        {
            this._unitOfMeasureService = unitOfMeasureService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUnitOfMeasures))
                return AccessDeniedView();

            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UnitOfMeasureList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUnitOfMeasures))
                throw new UnauthorizedAccessException("ManageUnitOfMeasures");

            // Grid pages count from 1, and the service takes a zero-based page index.
            var units = _unitOfMeasureService.GetAllUnitOfMeasures(pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<CaldeTec.Web.Models.Directory.UnitOfMeasureModel>
            {
                Data = units.Select(x => x.ToModel<CaldeTec.Core.Domain.Directory.UnitOfMeasure, CaldeTec.Web.Models.Directory.UnitOfMeasureModel>()),
                Total = units.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UnitOfMeasureInsert(GridCommand command, CaldeTec.Web.Models.Directory.UnitOfMeasureModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUnitOfMeasures))
                throw new UnauthorizedAccessException("ManageUnitOfMeasures");

            // The duplicate check compares names with ==, so case matters: "Kg" does not block
            // "kg". An existing match skips the insert and only raises an error notification.
            CaldeTec.Core.Domain.Directory.UnitOfMeasure unit = _unitOfMeasureService.GetAllUnitOfMeasures().FirstOrDefault(x => x.MeasureName == model.MeasureName);
            if (unit == null)
            {
                unit = model.ToEntity<CaldeTec.Web.Models.Directory.UnitOfMeasureModel, CaldeTec.Core.Domain.Directory.UnitOfMeasure>(unit);

                _unitOfMeasureService.InsertUnitOfMeasure(unit);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.UnitOfMeasureInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.UnitOfMeasure.Insert"), unit.MeasureName);

                SuccessNotification(_localizationService.GetResource("Web.UnitOfMeasure.Created"), true);
            }
            else
            {
                ErrorNotification(_localizationService.GetResource("Web.UnitOfMeasures.Fields.MeasureName.Exists"), true);
            }
            // The refreshed grid page is returned whether the insert happened or was rejected.
            return UnitOfMeasureList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UnitOfMeasureUpdate(GridCommand command, CaldeTec.Web.Models.Directory.UnitOfMeasureModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUnitOfMeasures))
                throw new UnauthorizedAccessException("ManageUnitOfMeasures");

            var unit = _unitOfMeasureService.GetUnitOfMeasureById(model.Id);
            // An unknown Id throws, so the grid call fails instead of returning data.
            if (unit == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.unit.of.measure.found.with.id"));

            // The unit being edited is excluded from the duplicate search, so saving a unit under
            // its own unchanged name passes.
            if (_unitOfMeasureService.GetAllUnitOfMeasures().FirstOrDefault(x => x.Id != model.Id && x.MeasureName == model.MeasureName) == null)
            {
                // The posted values are mapped onto the loaded entity, which is then saved.
                unit = model.ToEntity<CaldeTec.Web.Models.Directory.UnitOfMeasureModel, CaldeTec.Core.Domain.Directory.UnitOfMeasure>(unit);

                _unitOfMeasureService.UpdateUnitOfMeasure(unit);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.UnitOfMeasureUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.UnitOfMeasure.Update"), unit.Id, unit.MeasureName);
                SuccessNotification(_localizationService.GetResource("Web.UnitOfMeasure.Updated"), true);
            }
            else
            {
                ErrorNotification(_localizationService.GetResource("Web.UnitOfMeasures.Fields.MeasureName.Exists"), true);
            }
            return UnitOfMeasureList(command);
        }


        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UnitOfMeasureDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUnitOfMeasures))
                throw new UnauthorizedAccessException("ManageUnitOfMeasures");

            var unit = _unitOfMeasureService.GetUnitOfMeasureById(id);
            if (unit == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.unit.of.measure.found.with.id"));
            // The name is captured before deletion so the activity log can still record it
            // afterwards.
            var measureName = unit.MeasureName;
            _unitOfMeasureService.DeleteUnitOfMeasure(unit, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.UnitOfMeasureDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.UnitOfMeasure.Delete"), measureName);

            SuccessNotification(_localizationService.GetResource("Web.UnitOfMeasure.Deleted"), true);
            return UnitOfMeasureList(command);
        }

        /// <summary>
        /// Builds dropdown options. When a label is given, it is placed first as a placeholder with
        /// Id 0 and serialized with an empty id. isSelected marks the entry whose Id equals
        /// selectedId. For example, with label "Select" and selectedId 0, the placeholder is the
        /// selected entry.
        /// </summary>
        public ActionResult AllUnitOfMeasures(string label, int selectedId, bool? isWeight = null, bool? isVolume = null)
        {

            var units = _unitOfMeasureService.GetAllUnitOfMeasures(null, true, isWeight, isVolume, false);
            if (!String.IsNullOrWhiteSpace(label))
                units.Insert(0, new CaldeTec.Core.Domain.Directory.UnitOfMeasure { MeasureName = label, Id = 0 });
            var result = (from m in units
                          select new
                          {
                              // Only positive Ids are sent as text. The Id 0 placeholder gets ""
                              // so a form posting it submits no value.
                              id = m.Id > 0 ? m.Id.ToString() : "",
                              name = m.MeasureName,
                              isSelected = m.Id == selectedId
                          }).ToList();
            // AllowGet is required because JsonResult refuses GET requests by default, and this
            // action carries no HttpPost attribute.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
