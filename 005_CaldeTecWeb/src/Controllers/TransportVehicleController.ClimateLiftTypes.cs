/*
 * Serves the admin pages for several transport-vehicle lookup lists. It saves edits to till types,
 * handles list, grid, create, edit and delete for climate types and lift types, and opens the
 * insurance company list page. Every action first checks a permission specific to its list. The
 * list page renders an empty model, and its grid then posts to the matching DataList action, which
 * filters, pages and numbers the rows and returns them as JSON. Delete actions return that same
 * grid data, while create and edit posts reject a duplicate name, stamp audit fields, save, log
 * the activity and redirect.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models;


namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        #region Europe Vehicle Till Type

        /// <summary>
        /// The attributes name the "save" and "save-new" form values and bind continueNew from
        /// "save-new". ValidateInput(false) turns off ASP.NET request validation, so markup-like
        /// text in the posted fields is accepted.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult EditTillType(TransportVehicleTillTypeModel model, FormCollection form, bool continueNew)
        {
            // Till types have their own permission, separate from climate and lift types.
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();

            // The record is reloaded by the posted Id rather than built from the model, so a
            // missing or soft-deleted record sends the user back to the list instead of being
            // written.
            var entity = _transportVehicleService.GetTransportVehicleTillTypeById(model.Id);
            if (entity == null || entity.IsDeleted)
                //No vehicle_till_type with the specified id
                return RedirectToAction("TillTypeList");

            // Another row counts as a duplicate when its till type matches ignoring case, it has
            // the same IsActive flag and its Id differs; e.g. saving "Box" as active fails if an
            // active "BOX" exists under another Id, but an inactive "BOX" does not block it.
            // Excluding the record's own Id lets an unchanged name be saved again.
            if (_transportVehicleService.GetTransportVehicleTillTypes(a => a.TillType.ToUpper() == model.TillType.ToUpper() && a.IsActive == model.IsActive && a.Id != model.Id).FirstOrDefault() != null)
            {
                // The empty key attaches the message to the whole form rather than one field; it
                // makes IsValid false, so the form is redisplayed below.
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleTillType.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // Posted values are copied onto the loaded entity first, then the update audit
                // fields are set, so they hold the current user and the server's local time.
                entity = model.ToEntity(entity);
                entity.RecordUpdatedByUserId = _workContext.CurrentUser.Id;
                entity.RecordUpdateDate = DateTime.Now;
                _transportVehicleService.UpdateTransportVehicleTillType(entity);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTillTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleTillType.Update"), model.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleTillType.Update"));
                // With continueNew the user lands on a blank create form instead of the list.
                return continueNew ? RedirectToAction("CreateTillType") : RedirectToAction("TillTypeList");
            }

            //If we got this far, something failed, redisplay form
            return View(model);
        }

        #endregion


        #region Europe Vehicle Type of Climate

        /// <summary>
        /// Renders only an empty filter model; the grid rows are fetched afterwards through
        /// ClimateTypeDataList.
        /// </summary>
        public ActionResult ClimateTypeList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            var listModel = new TransportVehicleClimateTypeListModel();
            return View(listModel);
        }

        /// <summary>
        /// With custom binding, paging comes in through GridCommand and the server returns one page
        /// plus the total count.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult ClimateTypeDataList(GridCommand command, TransportVehicleClimateTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));

            // The query starts from non-deleted rows, and each search filter below is appended
            // with Where, so all given filters must hold together.
            var filter = _transportVehicleService.GetTransportVehicleClimateTypes(x => x.IsDeleted == false);

            if (!String.IsNullOrWhiteSpace(model.SearchClimateType))
            {
                // Case-insensitive substring match on the trimmed term; e.g. " cold " matches
                // "Very COLD".
                filter = filter.Where(x => x.ClimateType.ToLower().Contains(model.SearchClimateType.Trim().ToLower()));
            }

            // The date range is half-open: SearchDateFrom is inclusive and SearchDateTo exclusive,
            // so a To value at midnight leaves out records added later on that day.
            if (model.SearchDateFrom.HasValue)
            {
                filter = filter.Where(x => x.RecordAddedDate >= model.SearchDateFrom);
            }
            if (model.SearchDateTo.HasValue)
            {
                filter = filter.Where(x => x.RecordAddedDate < model.SearchDateTo);
            }


            // The grid's page number starts at 1, but the service takes a zero-based index; e.g.
            // grid page 3 with size 10 requests index 2, which holds rows 21 to 30 of the filtered
            // set.
            var climatesList = _transportVehicleService.GetAllTransportVehicleClimateTypes(filter, command.Page - 1,
                command.PageSize);

            // The counter is captured by the Select lambda below and increments once per row as
            // the sequence is enumerated.
            var _index = 0; // for order number

            // Total carries TotalCount, the count before paging, so the grid can size its pager;
            // Data holds only the current page.
            var gridModel = new GridModel<TransportVehicleClimateTypeModel>
            {
                Data = climatesList.OrderBy(x => x.Id)
                    .Select(x =>
                    {
                        // Sorting by Id happens after paging, so it orders only this page's rows.
                        var m = x.ToModel<TransportVehicleClimateType, TransportVehicleClimateTypeModel>();
                        // OrderNumber is the position within the page and restarts at 1 on every
                        // page; e.g. the first row of page 2 is numbered 1, not 11.
                        m.OrderNumber = ++_index;
                        return m;
                    }),
                Total = climatesList.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// On any outcome apart from a denied permission, the grid receives refreshed data from
        /// ClimateTypeDataList with the same command and filters, so it stays on its current page.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult ClimateTypeDelete(GridCommand command, int id, TransportVehicleClimateTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            //try to get a ClimateType with the specified id
            var climateType = _transportVehicleService.GetTransportVehicleClimateTypeById(id);
            // A missing id is reported as a notification, not an error page, and the grid is still
            // refreshed.
            if (climateType == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicleClimateType.IdNotFound"));
                return this.ClimateTypeDataList(command, listModel);
            }
            // The id and name are captured before the delete call, so the activity log can still
            // describe the record once it has been removed.
            var climateNameTemp = $@"id = {climateType.Id} - ClimateType = {climateType.ClimateType} ";

            _transportVehicleService.DeleteTransportVehicleClimateType(climateType);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleClimateTypeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleClimateType.Delete"), climateNameTemp);


            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleClimateType.Delete.Success"));

            //prepare model
            return this.ClimateTypeDataList(command, listModel);
        }

        /// <summary>
        /// Opens the create form with a blank model; the post overload below does the saving.
        /// </summary>
        public ActionResult CreateClimateType()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            var model = new TransportVehicleClimateTypeModel();
            return View(model);
        }

        /// <summary>
        /// Same button binding and input handling as EditTillType.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult CreateClimateType(TransportVehicleClimateTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            // Unlike the edit check, there is no Id exclusion, because the new record has none
            // yet; any same-named row with the same IsActive flag blocks the insert.
            var climateTypeValExists = _transportVehicleService.GetTransportVehicleClimateTypes(a => a.ClimateType.ToUpper() == model.ClimateType.ToUpper() && a.IsActive == model.IsActive).FirstOrDefault();
            if (climateTypeValExists != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleClimateType.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // A new entity is built from the model, and the creation audit fields are stamped
                // with the current user and the server's local time before the insert.
                var climateType = model.ToEntity<TransportVehicleClimateTypeModel, TransportVehicleClimateType>();
                climateType.AddedByUserId = _workContext.CurrentUser.Id;
                climateType.RecordAddedDate = DateTime.Now;

                _transportVehicleService.InsertTransportVehicleClimateType(climateType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleClimateTypeInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleClimateType.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleClimateType.Insert"));
                // continueNew reopens a blank create form for entering the next value.
                return continueNew ? RedirectToAction("CreateClimateType") : RedirectToAction("ClimateTypeList");
            }

            //If we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// The same missing-or-deleted test as the post overload, so a soft-deleted record cannot
        /// be opened for editing.
        /// </summary>
        public ActionResult EditClimateType(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            var climateType = _transportVehicleService.GetTransportVehicleClimateTypeById(id);
            if (climateType == null || climateType.IsDeleted)
                //No climate type with the specified id
                return RedirectToAction("ClimateTypeList");

            var model = climateType.ToModel<TransportVehicleClimateType, TransportVehicleClimateTypeModel>();

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult EditClimateType(TransportVehicleClimateTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleClimateTypes))
                return AccessDeniedView();

            // The record is reloaded by model.Id, so an Id posted for a removed record redirects
            // to the list rather than being saved.
            var climateType = _transportVehicleService.GetTransportVehicleClimateTypeById(model.Id);
            if (climateType == null || climateType.IsDeleted)
                //No climate type with the specified id
                return RedirectToAction("ClimateTypeList");

            // The duplicate test excludes the record's own Id, so saving without renaming passes.
            var climateValueExists = _transportVehicleService.GetTransportVehicleClimateTypes(a => a.ClimateType.ToUpper() == model.ClimateType.ToUpper() && a.IsActive == model.IsActive && a.Id != model.Id).FirstOrDefault();
            if (climateValueExists != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleClimateType.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // Audit fields are set after mapping, so the posted model cannot change who
                // updated the record or when.
                climateType = model.ToEntity(climateType);
                climateType.RecordUpdatedByUserId = _workContext.CurrentUser.Id;
                climateType.RecordUpdateDate = DateTime.Now;
                _transportVehicleService.UpdateTransportVehicleClimateType(climateType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes
                        .TransportVehicleClimateTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleClimateType.Update"), model.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleClimateType.Update"));
                return continueNew ? RedirectToAction("CreateClimateType") : RedirectToAction("ClimateTypeList");
            }

            //If we got this far, something failed, redisplay form
            return View(model);
        }
        #endregion

        #region Europe Vehicle Type of Lift

        /// <summary>
        /// Same flow as the climate type list, but guarded by the lift type permission.
        /// </summary>
        public ActionResult LiftTypeList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            var listModel = new TransportVehicleLiftTypeListModel();
            return View(listModel);
        }

        /// <summary>
        /// Same filtering, paging and numbering as ClimateTypeDataList, applied to lift types.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult LiftTypeDataList(GridCommand command, TransportVehicleLiftTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));

            // Non-deleted rows only; the search filters below narrow this with AND.
            var filter = _transportVehicleService.GetTransportVehicleLiftTypes(x => x.IsDeleted == false);

            if (!String.IsNullOrWhiteSpace(model.SearchLiftType))
            {
                // Case-insensitive substring search on the trimmed term.
                filter = filter.Where(x => x.LiftType.ToLower().Contains(model.SearchLiftType.Trim().ToLower()));
            }

            // The From date is inclusive and the To date exclusive.
            if (model.SearchDateFrom.HasValue)
            {
                filter = filter.Where(x => x.RecordAddedDate >= model.SearchDateFrom);
            }
            if (model.SearchDateTo.HasValue)
            {
                filter = filter.Where(x => x.RecordAddedDate < model.SearchDateTo);
            }


            // The grid page is converted to a zero-based index for the service; e.g. page 1
            // becomes index 0.
            var climatesList = _transportVehicleService.GetAllTransportVehicleLiftTypes(filter, command.Page - 1,
                command.PageSize);

            var _index = 0; // for order number

            var gridModel = new GridModel<TransportVehicleLiftTypeModel>
            {
                Data = climatesList.OrderBy(x => x.Id)
                    .Select(x =>
                    {
                        var m = x.ToModel<TransportVehicleLiftType, TransportVehicleLiftTypeModel>();
                        // Numbering restarts at 1 on each page, in Id order within the page.
                        m.OrderNumber = ++_index;
                        return m;
                    }),
                Total = climatesList.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Returns refreshed grid data after a delete or a not-found id, keeping the grid on its
        /// current page.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult LiftTypeDelete(GridCommand command, int id, TransportVehicleLiftTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            //try to get a LiftType with the specified id
            var model = _transportVehicleService.GetTransportVehicleLiftTypeById(id);
            if (model == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicleLiftType.IdNotFound"));
                return this.LiftTypeDataList(command, listModel);
            }
            // Built before deletion so the log entry keeps the id and lift type name.
            var LiftNameTemp = $@"id = {model.Id} - LiftType = {model.LiftType} ";

            _transportVehicleService.DeleteTransportVehicleLiftType(model);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleLiftTypeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleLiftType.Delete"), LiftNameTemp);


            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleLiftType.Delete.Success"));

            //prepare model
            return this.LiftTypeDataList(command, listModel);
        }

        /// <summary>
        /// Blank model for the lift type create form.
        /// </summary>
        public ActionResult CreateLiftType()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            var model = new TransportVehicleLiftTypeModel();
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult CreateLiftType(TransportVehicleLiftTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            // Blocks the insert when a lift type with the same name, ignoring case, and the same
            // IsActive flag already exists.
            var liftTypeValExists = _transportVehicleService.GetTransportVehicleLiftTypes(a => a.LiftType.ToUpper() == model.LiftType.ToUpper() && a.IsActive == model.IsActive).FirstOrDefault();
            if (liftTypeValExists != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleLiftType.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // The creation audit fields are filled here, not taken from the posted model.
                var liftType = model.ToEntity<TransportVehicleLiftTypeModel, TransportVehicleLiftType>();
                liftType.AddedByUserId = _workContext.CurrentUser.Id;
                liftType.RecordAddedDate = DateTime.Now;

                _transportVehicleService.InsertTransportVehicleLiftType(liftType);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleLiftTypeInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleLiftType.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleLiftType.Insert"));
                return continueNew ? RedirectToAction("CreateLiftType") : RedirectToAction("LiftTypeList");
            }

            //If we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// Records flagged IsDeleted are treated as missing and send the user back to the list.
        /// </summary>
        public ActionResult EditLiftType(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            var liftType = _transportVehicleService.GetTransportVehicleLiftTypeById(id);
            if (liftType == null || liftType.IsDeleted)
                //No lift type with the specified id
                return RedirectToAction("LiftTypeList");

            var model = liftType.ToModel<TransportVehicleLiftType, TransportVehicleLiftTypeModel>();

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult EditLiftType(TransportVehicleLiftTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleLiftTypes))
                return AccessDeniedView();

            // The post repeats the existence check, since the record may have been deleted after
            // the form was opened.
            var liftType = _transportVehicleService.GetTransportVehicleLiftTypeById(model.Id);
            if (liftType == null || liftType.IsDeleted)
                //No lift type with the specified id
                return RedirectToAction("LiftTypeList");

            // Another record with the same name ignoring case and the same active flag is a clash;
            // the record's own Id is excluded.
            var liftValueExists = _transportVehicleService.GetTransportVehicleLiftTypes(a => a.LiftType.ToUpper() == model.LiftType.ToUpper() && a.IsActive == model.IsActive && a.Id != model.Id).FirstOrDefault();
            if (liftValueExists != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleLiftType.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // Posted fields are copied onto the loaded entity before the update stamps and the
                // save.
                liftType = model.ToEntity(liftType);
                liftType.RecordUpdatedByUserId = _workContext.CurrentUser.Id;
                liftType.RecordUpdateDate = DateTime.Now;
                _transportVehicleService.UpdateTransportVehicleLiftType(liftType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes
                        .TransportVehicleLiftTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleLiftType.Update"), model.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleLiftType.Update"));
                return continueNew ? RedirectToAction("CreateLiftType") : RedirectToAction("LiftTypeList");
            }

            //If we got this far, something failed, redisplay form
            return View(model);
        }
        #endregion


        #region -- Insurance Company --

        /// <summary>
        /// Only renders the empty list model under the insurance company permission; no grid or
        /// edit actions for this list appear here.
        /// </summary>
        public ActionResult InsuranceCompanyList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
                return AccessDeniedView();

            var listModel = new TransportVehicleInsuranceCompanyListModel();

            return View(listModel);
        }

        #endregion


    }
}
