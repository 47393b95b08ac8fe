/*
 * MVC controller that lists, creates and edits waybill types. Every action except Index first
 * checks the ManageWaybillTypes permission. The List page hosts a grid that posts to
 * WaybillTypeDataList for filtered, paged JSON rows. Create and Edit validate the posted model and
 * reject duplicates through GetWaybillTypeFromDB. They then stamp audit fields, save through
 * IWaybillTypeService, write an activity log entry, queue a notification and redirect back to
 * List.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Waybills;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Waybills;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Waybills;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class WaybillTypeController : BaseSystemController
    {
        #region Fields
        private readonly IWorkContext _workContext;
        private readonly IPermissionService _permissionService;
        private readonly IWaybillTypeService _waybillTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        #endregion

        #region Ctor
        public WaybillTypeController(
            IWorkContext workContext,
            IPermissionService permissionService,
            IWaybillTypeService waybillTypeService,
            ILocalizationService localizationService,
            IUserActivityService userActivityService)
        {
            _workContext = workContext;
            _permissionService = permissionService;
            _waybillTypeService = waybillTypeService;
            _localizationService = localizationService;
            _userActivityService = userActivityService;
        }
        #endregion

        #region Methods

        #region Waybill Type List

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // Page actions answer a failed permission check with the access-denied view instead of
            // throwing.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                return AccessDeniedView();

            var model = new WaybillTypeListModel
            {
                IsDefault = true
            };
            return View(model);
        }

        /// <summary>
        /// Grid data endpoint; a failed permission check throws UnauthorizedAccessException instead
        /// of returning a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult WaybillTypeDataList(GridCommand command, WaybillTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                throw new UnauthorizedAccessException("ManageWaybillTypes");

            // Filtering values
            IQueryable<WaybillType> waybillTypes = _waybillTypeService.Get(null);

            // The match is a trimmed, case-insensitive substring test, so "  fuel " matches
            // "Diesel FUEL Run". An empty or whitespace-only search leaves the query unfiltered.
            if (!string.IsNullOrWhiteSpace(model.WaybillTypeName))
                waybillTypes = waybillTypes.Where(x => x.WaybillTypeName.Trim().ToLower().Contains(model.WaybillTypeName.Trim().ToLower()));

            //Get data from repository
            var _waybillTypes = _waybillTypeService.GetAllWaybillTypes(waybillTypes, command.Page - 1, command.PageSize);

            //Prepare grid model
            var gridModel = new GridModel<WaybillTypeModel>
            {
                Data = _waybillTypes.Select(x =>
                {
                    // The service received command.Page - 1, so grid page 1 is index 0. Total
                    // comes from TotalCount, which lets the grid page over all matching rows and
                    // not just this page.
                    return x.ToModel<WaybillType, WaybillTypeModel>();
                }),
                Total = _waybillTypes.TotalCount
            };

            // Because the action is POST-only, Json works without JsonRequestBehavior.AllowGet.
            return Json(gridModel);
        }

        #endregion

        #region Creation

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                return AccessDeniedView();

            var model = new WaybillTypeModel();
            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormNameAttribute("save-new", "continueNew")]
        [FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Create(WaybillTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                return AccessDeniedView();

            // An invalid model redisplays the form with its validation errors, before any database
            // lookup.
            if (!ModelState.IsValid)
                return View(model);

            // A duplicate is an existing type with the same trimmed, case-insensitive name and the
            // same IsDefault flag. So "Fuel" as default and "fuel" as non-default can both exist.
            var waybillType = GetWaybillTypeFromDB(model);
            if (waybillType != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.WaybillTypes.Errors.WaybillTypeAlreadyCreated"));
                return View(model);
            }

            waybillType = new WaybillType();

            // The name is stored trimmed, which keeps it consistent with the trimmed comparisons
            // in the duplicate check and the grid filter.
            waybillType.WaybillTypeName = model.WaybillTypeName.Trim();

            waybillType.IsDefault = model.IsDefault;
            // Creation audit fields take the current user's Id and the server's local time.
            waybillType.CreatedByUserId = _workContext.CurrentUser.Id;
            waybillType.CreatedOn = DateTime.Now;

            //Save data to database
            _waybillTypeService.InsertWaybillType(waybillType);

            //Activity Log
            _userActivityService.InsertActivity(SystemActivityLogTypes.WaybillTypeInsert.SystemKeyword,
                                            _localizationService.GetResource("ActivityLog.WaybillType.Insert"),
                                                    waybillType.Id);
            // The message is looked up by resource key, and the redirect that follows returns the
            // user to the list.
            SuccessNotification(_localizationService.GetResource("ActivityLog.WaybillType.Insert.Success"));

            return RedirectToAction("List");
        }
        #endregion

        #region Edit

        /// <summary>
        /// If no row matches the id, an error notification is shown and the user goes back to the
        /// list instead of seeing an empty form.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                return AccessDeniedView();

            //Get waybillType
            var waybillType = _waybillTypeService.Get(x => x.Id == id)
                .FirstOrDefault();
            //If no waybillType found with the specified id, redirect to waybillType list
            if (waybillType == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.WaybillTypes.Errors.WaybillTypeNotFound"));
                return RedirectToAction("List");
            }

            // The entity is mapped to the view model the edit form binds to.
            var model = waybillType.ToModel<WaybillType, WaybillTypeModel>();
            //Prepare view model
            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(WaybillTypeModel model)
        {
            //validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageWaybillTypes))
                return AccessDeniedView();

            if (!ModelState.IsValid)
                return View(model);

            var waybillType = _waybillTypeService.Get(x => x.Id == model.Id)
                .FirstOrDefault();

            //If no waybillType found with the specified id, redirect to waybillType list
            if (waybillType == null || waybillType.IsDeleted)
            {
                // A missing record and a soft-deleted one (IsDeleted) are both reported as not
                // found.
                ErrorNotification(_localizationService.GetResource("Web.WaybillTypes.Errors.WaybillTypeNotFound"));
                return RedirectToAction("List");
            }

            var waybillTypeFromDb = GetWaybillTypeFromDB(model);
            // A duplicate match on the record being edited is ignored, so saving id 5 with its own
            // name passes. A match on another record, such as id 7, adds a model error.
            if (waybillTypeFromDb != null && waybillTypeFromDb.Id != waybillType.Id)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.WaybillTypes.Errors.WaybillTypeAlreadyCreated"));
                return View(model);
            }

            // Only the name, IsDefault and the update audit fields change; the creation fields set
            // in Create stay as they were.
            waybillType.WaybillTypeName = model.WaybillTypeName.Trim();
            waybillType.IsDefault = model.IsDefault;

            waybillType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            waybillType.UpdatedOn = DateTime.Now;

            _waybillTypeService.UpdateWaybillType(waybillType);

            //Activity Log
            _userActivityService.InsertActivity(SystemActivityLogTypes.WaybillTypeUpdate.SystemKeyword,
                                      _localizationService.GetResource("ActivityLog.WaybillTypes.Update"),
                                              waybillType.Id);

            SuccessNotification(_localizationService.GetResource("ActivityLog.WaybillTypes.Update.Success"));
            return RedirectToAction("List");

        }
        #endregion

        #region Utilities
        /// <summary>
        /// Compares trimmed, lower-cased names plus the IsDefault flag across all rows from
        /// Get(null). It returns the first match, or null when there is none.
        /// </summary>
        private WaybillType GetWaybillTypeFromDB(WaybillTypeModel model)
        {
            return _waybillTypeService.Get(null)
                .Where(x => x.WaybillTypeName.Trim().ToLower() == model.WaybillTypeName.Trim().ToLower()
                    && x.IsDefault == model.IsDefault)
                .FirstOrDefault();
        }
        #endregion

        #endregion
    }
}
