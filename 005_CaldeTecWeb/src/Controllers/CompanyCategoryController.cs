/*
 * Serves the admin screens for company categories: a paged Telerik grid with inline insert and
 * update, full-page create, edit and detail forms, and a JSON list for dropdowns. Every action
 * except Index and AllCompanyCategories first checks the ManageCompanyCategories permission. Page
 * actions answer a denial with the access-denied view, while grid actions throw. Writes go through
 * the company service, which stores the category first and then its role links. The form actions
 * also store its transportation-license links, keyed by the Id the insert assigned. Each
 * successful write records an activity log entry and a success notification.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Companies;
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Web.Factories.Abstract;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class CompanyCategoryController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Services injected through the constructor; the controller holds no other state, so each
        /// request works only through these.
        /// </summary>
        private readonly ICompanyService _companyService;
        private readonly ICompanyCategoryModelFactory _companyCategoryModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;

        #endregion Fields


        #region Constructors

        public CompanyCategoryController(ICompanyService companyService,
            ICompanyCategoryModelFactory companyCategoryModelFactory,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService)
        {
            _companyService = companyService;
            _companyCategoryModelFactory = companyCategoryModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Index has no page of its own and sends the user to List, where the permission check
        /// happens.
        /// </summary>
        public ActionResult Index() => RedirectToAction("List");

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            // The view gets no model; the grid fills itself by posting to CompanyCategoryList.
            return View();
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyCategoryList(GridCommand command)
        {
            // Grid requests are AJAX calls, so a denied permission is raised as an exception
            // instead of returning the access-denied page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                throw new UnauthorizedAccessException("ManageCompanyCategories");

            // The grid counts pages from 1 while the service takes a zero-based index: page 3 with
            // page size 10 asks for index 2, the rows 21 to 30.
            var companyCategories = _companyService.GetAllCompanyCategories(pageIndex: command.Page - 1, pageSize: command.PageSize);

            // Total carries the full count across all pages so the grid can draw its pager, while
            // Data holds only the current page mapped to models.
            var gridModel = new GridModel<CompanyCategoryModel>
            {
                Data = companyCategories.Select(x => x.ToModel<CompanyCategory, CompanyCategoryModel>()),
                Total = companyCategories.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyCategoryInsert(GridCommand command, CompanyCategoryModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                throw new UnauthorizedAccessException("ManageCompanyCategories");


            // The name check compares with ==, so it is case-sensitive and treats "Fuel" and
            // "fuel" as different names.
            var companyCategory = _companyService.GetAllCompanyCategories().FirstOrDefault(x => x.CategoryName == model.CategoryName);

            if (companyCategory is null)
            {
                companyCategory = model.ToEntity(companyCategory);
                // The category is inserted before its role links because each link needs the Id
                // assigned by this insert.
                _companyService.InsertCompanyCategory(companyCategory);

                // One link row is written per selected role; an empty array leaves the category
                // with no roles.
                for (var i = 0; i < model.UserRoleIds.Length; i++)
                {
                    var userRoleId = model.UserRoleIds[i];
                    var companyCategoryRoles = new CompanyCategoryRoles
                    {
                        CompanyCategoryId = companyCategory.Id,
                        UserRoleId = userRoleId
                    };
                    _companyService.InsertCompanyCategoryRoles(companyCategoryRoles);
                }

                _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyCategoryInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.CompanyCategories.Insert"), companyCategory.CategoryName);

                SuccessNotification(_localizationService.GetResource("Web.Companies.CompanyCategory.Created"));
            }
            else
                return Content(_localizationService.GetResource("Web.Companies.CompanyCategory.Fields.CategoryName.Exists"));

            // After a successful insert the list action runs again with the same grid command, so
            // the client receives the refreshed page as grid JSON; a taken name instead returns
            // plain text.
            return CompanyCategoryList(command);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyCategoryUpdate(GridCommand command, CompanyCategoryModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                throw new UnauthorizedAccessException("ManageCompanyCategories");

            // The stored entity is loaded first so ToEntity copies the posted fields onto it
            // rather than building a new one.
            var companyCategory = _companyService.GetCompanyCategoryById(model.Id);

            if (companyCategory is null)
                return Content(_localizationService.GetResource("Web.Companies.Categories.NotFound"));

            // The name must be free among the other categories; excluding model.Id lets a row keep
            // its own unchanged name.
            if (_companyService.GetAllCompanyCategories().FirstOrDefault(x => x.Id != model.Id && x.CategoryName == model.CategoryName) == null)
            {
                companyCategory = model.ToEntity(companyCategory);
                _companyService.UpdateCompanyCategory(companyCategory);

                // Role links are replaced, not merged: all existing links for the category are
                // deleted and the posted set inserted, so deselected roles disappear and repeated
                // saves add no duplicates.
                _companyService.DeleteCompanyCategoryRolesByCompanyCategoryId(companyCategory.Id);
                for (var i = 0; i < model.UserRoleIds.Length; i++)
                {
                    var userRoleId = model.UserRoleIds[i];

                    var companyCategoryRoles = new CompanyCategoryRoles
                    {
                        CompanyCategoryId = companyCategory.Id,
                        UserRoleId = userRoleId
                    };
                    _companyService.InsertCompanyCategoryRoles(companyCategoryRoles);
                }

                _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyCategoryUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.CompanyCategory.Update"), companyCategory.Id, companyCategory.CategoryName);

                SuccessNotification(_localizationService.GetResource("Web.Companies.CompanyCategory.Updated"));
            }
            else
                return Content(_localizationService.GetResource("Web.Companies.CompanyCategory.Fields.CategoryName.Exists"));

            return CompanyCategoryList(command);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            var model = new CompanyCategoryModel();
            // The factory fills the new model with what the form needs before display; the same
            // call is repeated when a post fails validation so the redisplayed form is complete
            // again.
            _companyCategoryModelFactory.PrepareCompanyCategoryModel(model);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew"), FormValueRequired("save", "save-new")]
        public ActionResult Create(CompanyCategoryModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            // Lower-casing both sides makes this check case-insensitive; the ?. keeps a missing
            // name from throwing, and a null name then equals no lower-cased stored name.
            if (_companyService.GetAllCompanyCategories(null, true).FirstOrDefault(x => x.CategoryName.ToLower() == model.CategoryName?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.CompanyCategory.Fields.CategoryName.Exists"));

            // The name error was added to ModelState, so it joins any binding or validation errors
            // and blocks the save the same way.
            if (ModelState.IsValid)
            {
                var companyCategory = model.ToEntity<CompanyCategoryModel, CompanyCategory>();

                _companyService.InsertCompanyCategory(companyCategory);

                for (var i = 0; i < model.UserRoleIds.Length; i++)
                {
                    var userRoleId = model.UserRoleIds[i];

                    var companyCategoryRoles = new CompanyCategoryRoles
                    {
                        CompanyCategoryId = companyCategory.Id,
                        UserRoleId = userRoleId
                    };
                    _companyService.InsertCompanyCategoryRoles(companyCategoryRoles);
                }

                // Transportation-license links are written like the role links, one row per
                // selected Id using the new category's Id.
                for (var i = 0; i < model.TransportationLicenseIds.Length; i++)
                {
                    _companyService.InsertCompanyCategoryTransportationLicense(new CompanyCategoryTransportationLicense
                    {
                        CompanyCategoryId = companyCategory.Id,
                        TransportationLicenseId = model.TransportationLicenseIds[i]
                    });
                }

                _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyCategoryInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.CompanyCategories.Insert"), companyCategory.CategoryName);

                SuccessNotification(_localizationService.GetResource("Web.Companies.CompanyCategory.Created"));

                // saveNew decides the next page: back to an empty Create form for another entry,
                // or to the list.
                return RedirectToAction(saveNew ? "Create" : "List");
            }

            // On invalid input the posted model is refilled by the factory and shown again with
            // its errors.
            _companyCategoryModelFactory.PrepareCompanyCategoryModel(model);

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            var companyCategory = _companyService.GetCompanyCategoryById(id);

            // A missing Id is reported through a notification and a redirect rather than an error
            // page.
            if (companyCategory is null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.Categories.NotFound"));
                return RedirectToAction("List");
            }

            // The entity is mapped to a model and then prepared by the factory, so the form shows
            // the stored values along with whatever the factory adds.
            var model = companyCategory.ToModel<CompanyCategory, CompanyCategoryModel>();
            _companyCategoryModelFactory.PrepareCompanyCategoryModel(model);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew"), FormValueRequired("save", "save-new")]
        public ActionResult Edit(CompanyCategoryModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            // The entity is reloaded before the name check, so a category removed in the meantime
            // sends the user back to the list instead of saving.
            var companyCategory = _companyService.GetCompanyCategoryById(model.Id);
            if (companyCategory is null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.Categories.NotFound"));
                return RedirectToAction("List");
            }

            // Same case-insensitive name check as Create, but skipping the category being edited
            // so an unchanged name passes.
            if (_companyService.GetAllCompanyCategories(null, true).FirstOrDefault(x => x.Id != model.Id && x.CategoryName.ToLower() == model.CategoryName?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.CompanyCategory.Fields.CategoryName.Exists"));

            if (ModelState.IsValid)
            {
                // ToEntity writes the posted fields onto the loaded entity, keeping its Id for the
                // update and for the link rows below.
                companyCategory = model.ToEntity(companyCategory);

                _companyService.UpdateCompanyCategory(companyCategory);

                // Delete CompanyCategoryUserRoles
                _companyService.DeleteCompanyCategoryRolesByCompanyCategoryId(companyCategory.Id);
                for (var i = 0; i < model.UserRoleIds.Length; i++)
                {
                    var userRoleId = model.UserRoleIds[i];

                    var companyCategoryRoles = new CompanyCategoryRoles
                    {
                        CompanyCategoryId = companyCategory.Id,
                        UserRoleId = userRoleId
                    };
                    _companyService.InsertCompanyCategoryRoles(companyCategoryRoles);
                }

                // Delete CompanyCategoryTransportationLicense
                _companyService.DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId(companyCategory.Id);
                // Licenses follow the same delete-then-insert replacement as roles, keeping the
                // stored set equal to the posted Ids.
                for (var i = 0; i < model.TransportationLicenseIds.Length; i++)
                {
                    var transportationLicenseId = model.TransportationLicenseIds[i];

                    var companyCategoryTransport = new CompanyCategoryTransportationLicense
                    {
                        CompanyCategoryId = companyCategory.Id,
                        TransportationLicenseId = transportationLicenseId
                    };
                    _companyService.InsertCompanyCategoryTransportationLicense(companyCategoryTransport);
                }

                // The update log entry carries both Id and name, while the insert entries carry
                // only the name.
                _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyCategoryUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.CompanyCategory.Update"), companyCategory.Id, companyCategory.CategoryName);

                SuccessNotification(_localizationService.GetResource("Web.Companies.CompanyCategory.Updated"));

                return RedirectToAction(saveNew ? "Create" : "List");
            }

            _companyCategoryModelFactory.PrepareCompanyCategoryModel(model);

            return View(model);
        }

        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyCategories))
                return AccessDeniedView();

            var companyCategory = _companyService.GetCompanyCategoryById(id);
            if (companyCategory is null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.Categories.NotFound"));
                return RedirectToAction("List");
            }

            // Detail shows the mapped model without the factory step used by Edit, so it contains
            // only what the mapping copies from the entity.
            var model = companyCategory.ToModel<CompanyCategory, CompanyCategoryModel>();

            return View(model);
        }

        public ActionResult AllCompanyCategories(string label, int selectedId)
        {
            var companyCategories = _companyService.GetAllCompanyCategories(null, true);

            // A non-blank label becomes a placeholder entry at the top of the list; blank or
            // whitespace labels add nothing.
            if (!string.IsNullOrWhiteSpace(label))
            {
                companyCategories.Insert(0, new CompanyCategory() { CategoryName = label, Id = 0 });
            }

            // Id 0 maps to an empty id string, so the placeholder carries no value; selected marks
            // the row whose Id equals selectedId, e.g. selectedId 0 selects the placeholder and
            // selectedId 5 the category with Id 5.
            var result = companyCategories.Select(m => new
            {
                id = m.Id > 0 ? m.Id.ToString() : "",
                text = m.CategoryName,
                selected = m.Id == selectedId
            }).ToList();

            // AllowGet is required because MVC refuses to return JSON to GET requests by default.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion Methods
    }
}
