/*
 * Serves the admin pages for promotion types. A Telerik grid asks for paged, name-filtered JSON,
 * and there are create, edit and delete actions plus a JSON list for dropdowns. Every action
 * except Index and AllPromotionTypes checks the ManagePromotion permission before doing anything
 * else. Create and Edit stamp the current user and local time and write an activity log entry.
 * Delete removes the promotions that reference the type before removing the type. After a delete,
 * the grid data action is called again so the grid receives a refreshed page.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Promotions;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Promotions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class PromotionTypeController : BaseSystemController
    {
        /// <summary>
        /// Assigned once in the constructor and shared by every action.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IPromotionTypeService _promotionTypeService;
        private readonly IPromotionService _promotionService;

        public PromotionTypeController(IWorkContext workContext,
            IUserActivityService userActivityService,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IPromotionTypeService promotionTypeService, IPromotionService promotionService)
        {
            _workContext = workContext;
            _userActivityService = userActivityService;
            _permissionService = permissionService;
            _localizationService = localizationService;
            _promotionTypeService = promotionTypeService;
            _promotionService = promotionService;
        }

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // Users without ManagePromotion get the access-denied view instead of the page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            var model = new PromotionTypeListModel();
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult PromotionTypeDataList(GridCommand command, PromotionTypeListModel model)
        {
            // A grid request without permission gets the localized no-access text, with the
            // permission name filled in, instead of the access-denied view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    "ManagePromotion"));
            // Starts from a query of non-deleted types so the name filter can be added before
            // paging.
            var detail = _promotionTypeService.Get(x => !x.IsDeleted);

            //--Filter Data
            if (!string.IsNullOrWhiteSpace(model.NameForSearch))
            {
                // Matches substrings with both sides trimmed and lower-cased; for example, a
                // search for " SUM " matches "Summer Sale".
                detail = detail.Where(x => x.Name.Trim().ToLower().Contains(model.NameForSearch.Trim().ToLower()));
            }

            // The grid counts pages from 1 and the service counts from 0, so grid page 1 becomes
            // index 0; Total uses TotalCount so the grid can show the count across all pages.
            var datas = _promotionTypeService.GetAllPromotionTypes(detail, command.Page - 1, command.PageSize);

            //--Bind Data to Grid
            var gridModel = new GridModel<PromotionTypeModel>
            {
                Data = datas.Select(x => x.ToModel()),
                Total = datas.TotalCount,
            };
            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();
            var model = new PromotionTypeModel();
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(PromotionTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();
            // An invalid model is shown again with its validation errors.
            if (!ModelState.IsValid)
                return View(model);
            // Looks for a non-deleted type with the same trimmed, case-insensitive name; deleted
            // types with that name do not block creation.
            var rs = _promotionTypeService.Get(x => !x.IsDeleted && x.Name.Trim().ToLower() == model.Name.Trim().ToLower())
                .FirstOrDefault();
            if (rs != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Promotion.Errors.PromotionAlreadyCreated"));
                return View(model);
            }

            // The new entity is stamped with local time and the current user before insert.
            var detail = model.ToEntity();

            detail.CreatedOn = DateTime.Now;
            detail.CreadtedByUserId = _workContext.CurrentUser.Id;

            _promotionTypeService.InsertPromotionType(detail);

            // The localized template gets the type name, and the entry records the new id.
            _userActivityService.InsertActivity(
                SystemActivityLogTypes.PromotionTypeInsert.SystemKeyword,
                string.Format(_localizationService.GetResource("ActivityLog.PromotionType.Insert"), detail.Name), detail.Id);

            SuccessNotification(_localizationService.GetResource("ActivityLog.PromotionType.Insert"), true);

            return RedirectToAction("List");

        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();
            // Looks up by id only; if no type has that id, it redirects to the list with an error
            // notification.
            var detail = _promotionTypeService.Get(x => x.Id == id).FirstOrDefault();

            if (detail == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.PromotionType.Errors.PromotionNotFound"), true);
                return RedirectToAction("List");
            }

            var model = detail.ToModel();

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(PromotionTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();
            if (!ModelState.IsValid)
                return View(model);
            var detail = _promotionTypeService.Get(x => x.Id == model.Id).FirstOrDefault();
            // A type that is missing or already deleted cannot be edited, and the user is
            // redirected with an error.
            if (detail == null || detail.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.PromotionType.Errors.PromotionNotFound"), true);
                return RedirectToAction("List", "PromotionType");
            }
            // The old name is kept so the log entry can record both the old and the new name.
            var oldName = detail.Name;
            // Only the name is copied from the posted model, trimmed, together with the update
            // stamps.
            detail.Name = model.Name.Trim();
            detail.UpdatedOn = DateTime.Now;
            detail.LastUpdatedByUserId = _workContext.CurrentUser.Id;

            _promotionTypeService.UpdatePromotionType(detail);

            _userActivityService.InsertActivity(
                SystemActivityLogTypes.PromotionTypeUpdate.SystemKeyword,
                string.Format(_localizationService.GetResource("ActivityLog.PromotionType.Update"), oldName, detail.Name), detail.Id);

            SuccessNotification(_localizationService.GetResource("Web.PromotionType.Success.Update"), true);

            return RedirectToAction("List", "PromotionType");

        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult PromotionTypeDelete(GridCommand command, int id, PromotionTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            var detail = _promotionTypeService.Get(x => x.Id == id).FirstOrDefault();
            // An unknown id raises an error notification and then returns grid data, so the grid
            // still refreshes.
            if (detail == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.PromotionType.IdNotFound"), true);

                return PromotionTypeDataList(command, listModel);
            }
            #region Delete Promotion If has Promotion
            // Each promotion whose PromotionTypeId matches is deleted before the type itself,
            // whatever its own deleted flag.
            var promotions = _promotionService.Get(a => a.PromotionTypeId == id).ToList();
            foreach (var promotion in promotions)
            {
                _promotionService.DeletePromotion(promotion, false);
            }
            #endregion
            _promotionTypeService.DeletePromotionType(detail, false);

            //action activity log
            _userActivityService.InsertActivity(
                SystemActivityLogTypes.PromotionTypeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.PromotionType.Delete"), detail);

            SuccessNotification(_localizationService.GetResource("Web.PromotionType.Delete.Success"), true);

            // Reuses the incoming grid command and filter model, so the refreshed data keeps the
            // current page and search.
            return PromotionTypeDataList(command, listModel);
        }

        public JsonResult AllPromotionTypes(string label, int? selectedId)
        {
            // Loads all non-deleted types as a single page whose size is int.MaxValue.
            var list = _promotionTypeService.GetAllPromotionTypes(x => !x.IsDeleted, 0, int.MaxValue);
            if (!string.IsNullOrWhiteSpace(label))
                list.Insert(0, new Core.Domain.Promotions.PromotionType { Name = label, Id = 0 });
            // Ids of 0 or less become an empty string, so the placeholder carries no value;
            // isSelected is true only where the id equals selectedId, and a null selectedId
            // selects nothing.
            var query = list.Select(m => new
            {
                id = m.Id <= 0 ? "" : m.Id.ToString(),
                text = m.Name,
                isSelected = m.Id == selectedId
            }).ToList(); ;

            // AllowGet is needed because MVC refuses to return JSON to GET requests by default.
            return new JsonResult
            {
                Data = query,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
        }
    }
}
