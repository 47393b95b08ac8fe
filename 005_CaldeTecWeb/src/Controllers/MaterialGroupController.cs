/*
 * Serves the pages and grid endpoints for managing material groups: listing, creating, editing and
 * deleting them. Every action first checks the ManageMaterialGroups permission. Forms post back to
 * Create or Edit, which reject a duplicate of another non-deleted group before saving and then
 * redirect. The grid loads rows by posting to MaterialGroupDataList, which applies the search
 * filters and pages the result. Deletion goes through either MaterialGroupDelete, which sends back
 * the refreshed grid, or DeleteItem, which answers with a JSON success flag and message; both
 * record an activity log entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Security;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Materials;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class MaterialGroupController : BaseSystemController
    {
        private readonly IMaterialService _materialService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;

        /// <summary>
        /// All collaborators come in through the constructor, and each action uses the material
        /// service for data access and the permission service as its gate.
        /// </summary>
        public MaterialGroupController(IMaterialService materialService, IPermissionService permissionService,
            ILocalizationService localizationService,
            IUserActivityService userActivityService, IWorkContext workContext)
        {
            _materialService = materialService;
            _permissionService = permissionService;
            _localizationService = localizationService;
            _userActivityService = userActivityService;
            _workContext = workContext;
        }


        #region Using Code

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            var model = new MaterialGroupListModel();

            return View(model);
        }

        /// <summary>
        /// Takes the grid's paging in the command and the search filters in the model, and returns
        /// one page of rows with the total count as JSON for the Telerik grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialGroupDataList(GridCommand command, MaterialGroupListModel model)
        {
            // This endpoint returns plain text instead of the access-denied view, because the grid
            // reads its response as data and not as a page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess")));

            // The listing starts from non-deleted, active groups only, so inactive groups never
            // appear in this grid whatever the filters are.
            var MaterialGroup = _materialService.GetMaterialGroups(x => x.IsDeleted == false && x.IsActive == true);

            // The text filters trim the search term and compare in lower case as a substring
            // match, so a search for " ab " matches a code "XABY".
            if (!string.IsNullOrWhiteSpace(model.SearchDescription))
                MaterialGroup =
                    MaterialGroup.Where(x => x.MaterialGroupDescription.ToLower().Contains(model.SearchDescription.Trim().ToLower()));

            if (!string.IsNullOrWhiteSpace(model.SearchMaterialGroupCode))
                MaterialGroup =
                    MaterialGroup.Where(x => x.MaterialGroupCode.ToLower().Contains(model.SearchMaterialGroupCode.Trim().ToLower()));

            // The date range includes its start and excludes its end, so a record added exactly at
            // SearchDateTo is left out.
            if (model.SearchDateFrom.HasValue)
                MaterialGroup = MaterialGroup.Where(x => x.RecordAddedDate >= model.SearchDateFrom);

            if (model.SearchDateTo.HasValue)
                MaterialGroup = MaterialGroup.Where(x => x.RecordAddedDate < model.SearchDateTo);

            // The grid's page number starts at 1 and the service's page index starts at 0, so grid
            // page 3 with PageSize 10 asks for index 2.
            var gridPagedList = _materialService.GetAllMaterialGroups(MaterialGroup, command.Page - 1, command.PageSize);
            var _index = 0;

            var gridModel = new GridModel<MaterialGroupModel>
            {
                Data = gridPagedList.OrderBy(x => x.Id).Select(x =>
                {
                    var _MaterialGroupModel = x.ToModel<MaterialGroup, MaterialGroupModel>();
                    _MaterialGroupModel.OrderNumber = ++_index;
                    return _MaterialGroupModel;
                }),
                Total = gridPagedList.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Grid delete command. After deleting, it calls MaterialGroupDataList with the same
        /// command and filters, so the grid gets back its current page already refreshed.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialGroupDelete(GridCommand command, int id,
            MaterialGroupListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            var MaterialGroup = _materialService.GetMaterialGroups(x => x.Id == id).FirstOrDefault();

            if (MaterialGroup == null)
            {
                // A missing id still returns the grid data, with an error notification added, so
                // the grid does not break.
                ErrorNotification(_localizationService.GetResource("Web.MaterialGroup.IdNotFound"), true);
                return MaterialGroupDataList(command, listModel);
            }

                         // The description string is built before the delete, so the log entry
                         // keeps the group's code and description.
                         var displayInfo = String.Format("id = {0} - MaterialGroupCode = {1} - MaterialGroupDescription = {2}", MaterialGroup.Id, MaterialGroup.MaterialGroupCode, MaterialGroup.MaterialGroupDescription);

            _materialService.DeleteMaterialGroup(MaterialGroup, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialGroupDelete.SystemKeyword,
                                                _localizationService.GetResource("ActivityLog.MaterialGroup.Delete"), displayInfo);

            SuccessNotification(_localizationService.GetResource("Web.MaterialGroup.Delete.Success"), true);
            return MaterialGroupDataList(command, listModel);
        }

        /// <summary>
        /// GET action that shows an empty form for a new group.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            var model = new MaterialGroupModel();

            return View(model);
        }

        /// <summary>
        /// continueNew is true when the "save-new" button was pressed, and it decides where the
        /// redirect goes after a successful save.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(MaterialGroupModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            // A duplicate means a group that is not deleted with the same description and code, ignoring case, with the same
            // IsActive flag; a group with matching text but a different active state is allowed.
            var MaterialGroup = _materialService
                .GetMaterialGroups(a => a.IsDeleted == false && a.MaterialGroupDescription.ToUpper() == model.MaterialGroupDescription.ToUpper() && a.MaterialGroupCode.ToUpper() == model.MaterialGroupCode.ToUpper() && a.IsActive == model.IsActive)
                .FirstOrDefault();

            if (MaterialGroup != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.MaterialGroup.Fields.Data.Exists"));
            }


            // ModelState combines the model's own validation with the duplicate error added above,
            // so either one sends the form back with its errors.
            if (ModelState.IsValid)
            {
                MaterialGroup = model.ToEntity<MaterialGroupModel, MaterialGroup>();
                // The current user's id is recorded on the new entity before the insert.
                MaterialGroup.AddedByUserId = _workContext.CurrentUser.Id;
                _materialService.InsertMaterialGroup(MaterialGroup);

                _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialGroupInsert.SystemKeyword,
                                                    _localizationService.GetResource("ActivityLog.MaterialGroup.Insert"));
                SuccessNotification(_localizationService.GetResource("Web.MaterialGroup.Insert"), true);
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            return View(model);
        }

        /// <summary>
        /// Groups that are missing or marked deleted are not editable; the user is sent back to the
        /// list.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            var MaterialGroup = _materialService.GetMaterialGroupById(id);
            if (MaterialGroup == null || MaterialGroup.IsDeleted)
                return RedirectToAction("List");

            var model = MaterialGroup.ToModel<MaterialGroup, MaterialGroupModel>();

            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(MaterialGroupModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
                return AccessDeniedView();

            // The stored entity is loaded again on post, so an id for a deleted or missing group
            // cannot be saved.
            var MaterialGroup = _materialService.GetMaterialGroupById(model.Id);
            if (MaterialGroup == null || MaterialGroup.IsDeleted)
                return RedirectToAction("List");


            // This uses the same duplicate rule as Create but leaves out the group's own Id, so
            // saving a group without changing its code or description passes.
            var duplicateMaterialGroup = _materialService
                 .GetMaterialGroups(a => a.Id != model.Id && a.IsDeleted == false && a.MaterialGroupDescription.ToUpper() == model.MaterialGroupDescription.ToUpper() && a.MaterialGroupCode.ToUpper() == model.MaterialGroupCode.ToUpper() && a.IsActive == model.IsActive)
                 .FirstOrDefault();

            if (duplicateMaterialGroup != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.MaterialGroup.Fields.Data.Exists"));
            }


            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity rather than a new one, so
                // the update keeps the same record.
                MaterialGroup = model.ToEntity(MaterialGroup);
                // AddedByUserId is set to the user doing the edit.
                MaterialGroup.AddedByUserId = _workContext.CurrentUser.Id;
                _materialService.UpdateMaterialGroup(MaterialGroup);

                _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialGroupUpdate.SystemKeyword,
                                                    _localizationService.GetResource("ActivityLog.MaterialGroup.Update"), model.Id);
                SuccessNotification(_localizationService.GetResource("Web.MaterialGroup.Update"), true);
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            return View(model);
        }

        /// <summary>
        /// JSON delete endpoint that returns { success, message }. The message stays the no-access
        /// text when permission fails, is cleared on success, becomes the exception text if the
        /// delete or logging throws, and becomes the not-found text for a missing or already
        /// deleted group.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            bool success = false;
            var AccessDeniedMessage = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageMaterialGroups))
            {
                var MaterialGroup = _materialService.GetMaterialGroups(x => x.Id == id).FirstOrDefault();
                // Unlike MaterialGroupDelete, this skips groups already marked deleted and reports
                // them as not found.
                if (MaterialGroup != null && !MaterialGroup.IsDeleted)
                {
                    try
                    {
                                                 var displayInfo = String.Format("id = {0} - MaterialGroupCode = {1} - MaterialGroupDescription = {2}", MaterialGroup.Id, MaterialGroup.MaterialGroupCode, MaterialGroup.MaterialGroupDescription);

                        _materialService.DeleteMaterialGroup(MaterialGroup, false);
                        _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialGroupDelete.SystemKeyword,
                                                            _localizationService.GetResource(
                                                                "ActivityLog.MaterialGroup.Delete"), displayInfo);

                        // success is set only after both the delete and the activity log have
                        // finished without an exception.
                        success = true;
                        AccessDeniedMessage = "";
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        AccessDeniedMessage = ex.Message;
                    }

                }
                else
                {
                    AccessDeniedMessage = _localizationService.GetResource("Web.MaterialGroup.IdNotFound");
                }
            }
            // This always returns HTTP success with JSON; the caller must read the success flag to
            // know whether the delete happened.
            return Json(new { success, message = AccessDeniedMessage });
        }

        #endregion
    }
}
