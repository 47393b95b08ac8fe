/*
 * Serves the admin screens for material product groups: a list page, its filtered and paged grid
 * data, create and edit forms, and two delete endpoints. Every action first checks the
 * ManageMaterialProductGroups permission. Create and Edit reject a record when another non-deleted
 * group already has the same material group, name (ignoring case), load type, transport type,
 * carry type and unit of measure. Each successful insert, update or delete writes a user activity
 * entry, and every path except DeleteItem also queues a notification. The grid delete answers with
 * refreshed grid data, while DeleteItem answers with a small JSON result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Services.Materials;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Web.Controllers
{
    public partial class MaterialProductGroupController : BaseSystemController
    {
        private readonly IPermissionService _permissionService;
        private readonly CaldeTec.Services.Localization.ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        private readonly CaldeTec.Core.IWorkContext _workContext;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly IMaterialProductGroupModelFactory _materialProductGroupModelFactory;

        public MaterialProductGroupController(
            IPermissionService permissionService,
            CaldeTec.Services.Localization.ILocalizationService localizationService,
            IUserActivityService userActivityService,
            CaldeTec.Core.IWorkContext workContext,
            TransportSettings transportSettings,
            IMaterialProductGroupService materialProductGroupService,
            IMaterialProductGroupModelFactory materialProductGroupModelFactory)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _userActivityService = userActivityService;
            _workContext = workContext;
            _materialProductGroupService = materialProductGroupService;
            _materialProductGroupModelFactory = materialProductGroupModelFactory;
        }

        public ActionResult Index()
        {
            // The bare controller address lands on the list page.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }
            MaterialProductGroupListModel model = new MaterialProductGroupListModel();
            // The factory fills the empty list model before the view renders it.
            _materialProductGroupModelFactory.PrepareMaterialProductGroupListModel(model);
            return View(model);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialProductGroupDataList(GridCommand command, MaterialProductGroupListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));
            // The query starts from non-deleted groups, and each filter below adds another Where
            // before the service pages the result.
            var productGroups = _materialProductGroupService.Get(pg => !pg.IsDeleted);
            if (!string.IsNullOrWhiteSpace(model.SearchProductGroupName))
            {
                // Both sides are lowercased and the search text is trimmed, so " Sand " matches
                // "Fine sand" as a substring.
                productGroups = productGroups.Where(x => x.ProductGroupName.ToLower().Contains(model.SearchProductGroupName.Trim().ToLower()));
            }
            if (model.SearchMaterialGroupId.HasValue)
            {
                productGroups = productGroups.Where(x => x.MaterialGroupId == model.SearchMaterialGroupId);
            }
            if (model.SearchDateFrom.HasValue)
            {
                // The lower date bound is inclusive.
                productGroups = productGroups.Where(x => x.CreatedOn >= model.SearchDateFrom);
            }
            if (model.SearchDateTo.HasValue)
            {
                // The upper bound is exclusive, so From at midnight of day D and To at midnight of
                // day D+1 keep only records created on day D.
                productGroups = productGroups.Where(x => x.CreatedOn < model.SearchDateTo);
            }
            // The grid counts pages from 1 and the service takes a zero-based index, so grid page
            // 3 with size 10 is requested as index 2.
            var productGroupList = _materialProductGroupService.GetAllMaterialProductGroups(productGroups, command.Page - 1, command.PageSize);
            // The Select lambda captures this counter, so OrderNumber runs 1..n within the current
            // page in Id order. It is not the row's position across all pages.
            var _index = 0;
            var gridModel = new GridModel<MaterialProductGroupModel>
            {
                Data = productGroupList.OrderBy(x => x.Id)
                    .Select(x =>
                    {
                        var productGroupModel = x.ToModel();
                        productGroupModel.OrderNumber = ++_index;
                        return productGroupModel;
                    }),
                Total = productGroupList.TotalCount
            };
            return Json(gridModel);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialProductGroupDelete(GridCommand command, int id, MaterialProductGroupListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }
            // This lookup does not exclude deleted records.
            var productGroup = _materialProductGroupService.Get(a => a.Id == id).FirstOrDefault();
            if (productGroup == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.MaterialProductGroup.IdNotFound"), true);
                // A missing id still returns the refreshed grid data, with the error carried by
                // the queued notification.
                return MaterialProductGroupDataList(command, listModel);
            }
            // The description is built before deleting so the activity log keeps the removed
            // group's id and name.
            string objectInfo = $"id = {productGroup.Id} - ProductGroupName = {productGroup.ProductGroupName}";
            _materialProductGroupService.DeleteMaterialProductGroup(productGroup, false);
            _userActivityService.InsertActivity(
                SystemActivityLogTypes.MaterialProductGroupDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.MaterialProductGroup.Delete"),
                         objectInfo);
            SuccessNotification(_localizationService.GetResource("Web.MaterialProductGroup.Delete.Success"), true);
            return MaterialProductGroupDataList(command, listModel);
        }
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }
            var model = new MaterialProductGroupModel();
            _materialProductGroupModelFactory.PrepareMaterialProductGroupModel(model);
            return View(model);
        }
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(MaterialProductGroupModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }

            // A match on all six fields counts as a duplicate. Names are uppercased on both sides,
            // so "Sand" and "SAND" collide.
            var loadCategory = _materialProductGroupService.Get(a => !a.IsDeleted && a.MaterialGroupId == model.MaterialGroupId &&
                                                            a.ProductGroupName.ToUpper() == model.ProductGroupName.ToUpper() &&
                                                            a.UETDSLoadTypeId == model.UETDSLoadTypeId &&
                                                            a.UETDSTransportType == model.UETDSTransportType &&
                                                            a.UETDSUNCarryType == model.UETDSUNCarryType &&
                                                            a.UnitOfMeasureId == model.UnitOfMeasureId).FirstOrDefault();
            if (loadCategory != null)
            {
                // A model-level error makes ModelState invalid, so the form is shown again instead
                // of being saved.
                ModelState.AddModelError("", _localizationService.GetResource("Web.MaterialProductGroup.Fields.Data.Exists"));
            }
            if (ModelState.IsValid)
            {
                loadCategory = model.ToEntity();
                // The creating user is taken from the current work context.
                loadCategory.CreatedByUserId = _workContext.CurrentUser.Id;
                _materialProductGroupService.InsertMaterialProductGroup(loadCategory);
                _userActivityService.InsertActivity(
                    SystemActivityLogTypes.MaterialProductGroupInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.MaterialProductGroup.Insert"));
                SuccessNotification(_localizationService.GetResource("Web.MaterialProductGroup.Insert"), true);
                // ParameterBasedOnFormName sets continueNew when the "save-new" button posted the
                // form. That opens a fresh Create form; otherwise the user returns to the list.
                return RedirectToAction(continueNew ? "Create" : "List");
            }
            // Reached on a duplicate or a validation failure, with the posted values redisplayed.
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }

            var loadCategory = _materialProductGroupService.Get(a => a.Id == id).FirstOrDefault();
            // Missing and deleted records both send the user back to the list without a message.
            if (loadCategory == null || loadCategory.IsDeleted)
            {
                return RedirectToAction("List");
            }

            var model = loadCategory.ToModel();
            _materialProductGroupModelFactory.PrepareMaterialProductGroupModel(model);
            return View(model);
        }
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(MaterialProductGroupModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                return AccessDeniedView();
            }

            // The entity is reloaded by the posted Id, so a record deleted while the form was open
            // is not updated.
            var materialProductGroup = _materialProductGroupService.Get(a => a.Id == model.Id).FirstOrDefault();
            if (materialProductGroup == null || materialProductGroup.IsDeleted)
            {
                return RedirectToAction("List");
            }

            // This is the same duplicate rule as Create, but Id != model.Id leaves out the record
            // itself. Saving it without changes therefore does not count as a duplicate.
            var loadCategory = _materialProductGroupService.Get(a => a.Id != model.Id && !a.IsDeleted &&
                                                            a.MaterialGroupId == model.MaterialGroupId &&
                                                            a.ProductGroupName.ToUpper() == model.ProductGroupName.ToUpper() &&
                                                            a.UETDSLoadTypeId == model.UETDSLoadTypeId &&
                                                            a.UETDSTransportType == model.UETDSTransportType &&
                                                            a.UETDSUNCarryType == model.UETDSUNCarryType &&
                                                            a.UnitOfMeasureId == model.UnitOfMeasureId).FirstOrDefault();
            if (loadCategory != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.MaterialProductGroup.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity rather than a new one, so
                // the update targets the existing row.
                materialProductGroup = model.ToEntity(materialProductGroup);
                materialProductGroup.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _materialProductGroupService.UpdateMaterialProductGroup(materialProductGroup);
                // Unlike the delete log, this entry records only the group's id.
                _userActivityService.InsertActivity(
                    SystemActivityLogTypes.MaterialProductGroupUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.MaterialProductGroup.Update"),
                    model.Id);
                SuccessNotification(_localizationService.GetResource("Web.MaterialProductGroup.Update"), true);
                return RedirectToAction(continueNew ? "Create" : "List");
            }

            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // The result starts as failure with the no-access message. It is only overwritten when
            // the caller is authorized.
            bool resultSuccess = false;
            string message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageMaterialProductGroups))
            {
                var materialProductGroup = _materialProductGroupService.Get(a => a.Id == id).FirstOrDefault();
                // Missing and already-deleted groups both report "not found" with resultSuccess
                // left false.
                if (materialProductGroup != null && !materialProductGroup.IsDeleted)
                {
                    try
                    {
                        // The description is captured before deletion for the activity log.
                        string objectInfo = $"id = {materialProductGroup.Id} - ProductGroupName = {materialProductGroup.ProductGroupName}";
                        _materialProductGroupService.DeleteMaterialProductGroup(materialProductGroup, false);
                        _userActivityService.InsertActivity(
                            SystemActivityLogTypes.MaterialProductGroupDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.MaterialProductGroup.Delete"),
                                     objectInfo);
                        
                        resultSuccess = true;
                        // An empty message signals success alongside resultSuccess.
                        message = "";
                    }
                    catch (Exception ex)
                    {
                        resultSuccess = false;
                        // Any exception from the delete or the activity log is caught. Its message
                        // is returned instead of surfacing as an error response.
                        message = ex.Message;
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.MaterialProductGroup.IdNotFound");
                }
            }
            // The anonymous object serializes as {resultSuccess, message} for the caller's script.
            return Json(new { resultSuccess, message });
        }
    }
}
