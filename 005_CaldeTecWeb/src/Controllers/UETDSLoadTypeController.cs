/*
 * Serves the admin pages for UETDS load types: a list page whose grid fetches filtered, paged rows
 * by POST, create and edit forms, and two delete endpoints, one that refreshes the grid and one
 * that answers with JSON. Every action first checks the ManageUETDSNotifications permission. All
 * lookups go through the service's Get with a predicate, and rows flagged IsDeleted are kept out
 * of the grid, the edit pages and the duplicate checks. Create and Edit refuse a code-and-name
 * pair that another undeleted row already holds, stamp the current user's id, and write an
 * activity-log entry after a successful save.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.UETDS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class UETDSLoadTypeController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Source of every query in this controller, through its Get predicate method, and target
        /// of the insert, update and delete calls.
        /// </summary>
        private readonly IUETDSLoadTypeService _uETDSLoadTypeService;

        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        #endregion

        #region Ctor

        public UETDSLoadTypeController(IPermissionService permissionService,
            ILocalizationService localizationService,
            IUETDSLoadTypeService uETDSLoadTypeService,
            IUserActivityService userActivityService,
            IWorkContext workContext)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _uETDSLoadTypeService = uETDSLoadTypeService;
            _userActivityService = userActivityService;
            this._workContext = workContext;
        }

        #endregion Ctor

        #region Methods

        // GET: UETDSLoadType
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        #region GRID

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();
            var model = new UETDSLoadTypeListModel();
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UETDSLoadTypeDataList(GridCommand command, UETDSLoadTypeListModel model)
        {
            // Unlike the other actions, a denied grid request gets plain text naming the
            // permission instead of the access-denied view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageUETDSNotifications"));

            // Starts from all undeleted rows; each filter below narrows this same query before it
            // is handed to the service for paging.
            var query = _uETDSLoadTypeService.Get(x => x.IsDeleted == false);

            if (!string.IsNullOrWhiteSpace(model.SearchName))
            {
                // The name match ignores case and surrounding spaces in the search text, so "  Box
                // " becomes "box" and matches "Cardboard BOX".
                query = query.Where(x => x.LoadTypeName.ToLower().Contains(model.SearchName.Trim().ToLower()));
            }
            if (model.SearchDateFrom.HasValue)
            {
                // From is inclusive and To, below, is exclusive: From 1 Jan 00:00 and To 2 Jan
                // 00:00 keep a row created at 1 Jan 00:00 and drop one created at 2 Jan 00:00.
                query = query.Where(x => x.CreatedOn >= model.SearchDateFrom);
            }
            if (model.SearchDateTo.HasValue)
            {
                query = query.Where(x => x.CreatedOn < model.SearchDateTo);
            }

            // The grid counts pages from 1 and the service counts from 0, so grid page 3 is sent
            // as pageIndex 2.
            var data = _uETDSLoadTypeService.GetAllUETDSLoadTypes(
              query: query,
              pageIndex: command.Page - 1,
              pageSize: command.PageSize);

            // Captured by the lambda below, so order numbers restart at 1 on every page and follow
            // Id order within the page only, because OrderBy runs after paging.
            var index = 0;

            var gridModel = new GridModel<UETDSLoadTypeModel>
            {
                Data = data.OrderBy(x => x.Id).Select(x =>
                {
                    var m = x.ToModel<UETDSLoadTypeModel>();
                    m.OrderNumber = ++index;
                    return m;
                }),
                Total = data.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UETDSLoadTypeDelete(GridCommand command, int id, UETDSLoadTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            // Looks the row up without checking IsDeleted, unlike Edit and DeleteItem.
            var model = _uETDSLoadTypeService.Get(x => x.Id == id).FirstOrDefault();
            if (model == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.UETDSLoadType.IdNotFound"));
                // On a missing id the error notification is set and the grid data is returned
                // again with the same filters and page, so the grid still refreshes.
                return UETDSLoadTypeDataList(command, listModel);
            }

            // The snapshot is built before the delete call so the activity log keeps the row's
            // values.
            var saveEntity = string.Format("id = {0} - LoadTypeCode = {1} - LoadTypeName = {2}",
                model.Id, model.LoadTypeCode, model.LoadTypeName);

            _uETDSLoadTypeService.DeleteUETDSLoadType(model);
            _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSLoadTypeDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.UETDSLoadType.Delete"), saveEntity);

            SuccessNotification(_localizationService.GetResource("Web.UETDSLoadType.Delete.Success"));
            return UETDSLoadTypeDataList(command, listModel);
        }

        #endregion GRID

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            var model = new UETDSLoadTypeModel();
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(UETDSLoadTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            // Soft-deleted entries are left out, so a deleted entry's code and name can be used
            // again.
            var entity = _uETDSLoadTypeService.Get(x => !x.IsDeleted && x.LoadTypeCode == model.LoadTypeCode && x.LoadTypeName == model.LoadTypeName).FirstOrDefault();
            // A model-level error (empty key) makes ModelState invalid, so the form is shown again
            // with the message instead of inserting.
            if (entity != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.UETDSLoadType.Fields.Data.Exists"));
            }
            if (ModelState.IsValid)
            {
                // Builds a new entity from the posted form; only the creator id is set here.
                entity = model.ToEntity<UETDSLoadType>();
                entity.CreatedByUserId = _workContext.CurrentUser.Id;
                _uETDSLoadTypeService.InsertUETDSLoadType(entity);

                _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSLoadTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.UETDSLoadType.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.UETDSLoadType.Insert"));
                // continueNew is true when the "save-new" button posted the form, which sends the
                // user to a blank Create form instead of the list.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            UETDSLoadType entity = _uETDSLoadTypeService.Get(x => x.Id == id).FirstOrDefault();
            // Missing and soft-deleted ids both go back to the list without a message.
            if (entity == null || entity.IsDeleted)
            { return RedirectToAction("List"); }

            var model = entity.ToModel<UETDSLoadTypeModel>();

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(UETDSLoadTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
                return AccessDeniedView();

            // The row is read again from the store by the posted Id rather than built from the
            // form, so a deleted or unknown id cannot be updated.
            UETDSLoadType entity = _uETDSLoadTypeService.Get(x => x.Id == model.Id).FirstOrDefault();
            if (entity == null || entity.IsDeleted)
            { return RedirectToAction("List"); }
            // The entry being edited is left out, so saving with its code and name unchanged is
            // not rejected as a duplicate of itself; soft-deleted entries are left out too.
            if (_uETDSLoadTypeService.Get(x => x.Id != model.Id && !x.IsDeleted && x.LoadTypeCode == model.LoadTypeCode && x.LoadTypeName == model.LoadTypeName).FirstOrDefault() != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.UETDSLoadType.Fields.Data.Exists"));
            }
            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity, so fields not mapped from the
                // model keep their stored values.
                entity = model.ToEntity(entity);
                entity.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _uETDSLoadTypeService.UpdateUETDSLoadType(entity);

                // Unlike the delete log, the update log records only the id.
                _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSLoadTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.UETDSLoadType.Update"), entity.Id);

                SuccessNotification(_localizationService.GetResource("Web.UETDSLoadType.Update"));
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // Starts as failure with the no-access message, which is what the caller gets when the
            // permission check fails.
            bool isSuccess = false;
            string stringMessage = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                var entity = _uETDSLoadTypeService.Get(x => x.Id == id).FirstOrDefault();
                // A missing row and an already deleted row both count as not found.
                if (entity != null && !entity.IsDeleted)
                {
                    try
                    {
                        var saveEntity = string.Format("id = {0} - LoadTypeCode = {1} - LoadTypeName = {2}",
                            entity.Id, entity.LoadTypeCode, entity.LoadTypeName);

                        _uETDSLoadTypeService.DeleteUETDSLoadType(entity);
                        // Set right after the delete call returns; if the delete throws, the catch
                        // reports the exception's message instead.
                        isSuccess = true;
                        stringMessage = "";

                        _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSLoadTypeDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.UETDSLoadType.Delete"), saveEntity);
                    }
                    catch (Exception exc)
                    {
                        isSuccess = false;
                        stringMessage = exc.Message;
                    }
                }
                else
                {
                    stringMessage = _localizationService.GetResource("Web.UETDSLoadType.IdNotFound");
                }
            }
            // The caller receives isSuccess plus stringMessage, which is empty on success and
            // otherwise holds the no-access, not-found or exception text.
            return Json(new { isSuccess = isSuccess, stringMessage = stringMessage });
        }
        #endregion Methods
    }
}
