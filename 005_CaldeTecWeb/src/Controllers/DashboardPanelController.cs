/*
 * Serves the admin pages and grid endpoints for dashboard panels, and lets the signed-in user pick
 * which panels appear on their own dashboard. Every admin action except Index first checks the
 * ManageDashboardPanels permission. They then read or write through the panel service, log an
 * activity on insert, update and delete, and let the model factory prepare view models. Grid
 * endpoints turn the grid's one-based page into the service's zero-based page index and return the
 * page rows plus the total count as JSON. The selection actions act only for the current user from
 * the work context: one removes a single chosen panel and another replaces the user's whole set.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Dashboard;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.DashboardPanels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class DashboardPanelController : BaseSystemController
    {
        #region Private Data Member

        /// <summary>
        /// All collaborators are injected once through the constructor and never reassigned.
        /// _workContext supplies the signed-in user whose Id stamps created or updated panels and
        /// scopes every selection query.
        /// </summary>
        private readonly IDashboardPanelService _dashboardPanelService;
        private readonly ILocalizationService _localizationService;
        private readonly IDashboardPanelModelFactory _dashboardPanelModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        #endregion

        #region Constructor
        public DashboardPanelController(IDashboardPanelService dashboardPanelService, ILocalizationService localizationService, IDashboardPanelModelFactory dashboardPanelModelFactory,
            IPermissionService permissionService, IUserActivityService userActivityService, IWorkContext workContext)
        {
            _dashboardPanelService = dashboardPanelService;
            _localizationService = localizationService;
            _dashboardPanelModelFactory = dashboardPanelModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _workContext = workContext;
        }
        #endregion

        #region Methods

        #region List
        /// <summary>
        /// Has no permission check of its own, because List performs it after the redirect.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // Prepare model
            var model = new DashboardPanelListModel();
            // The factory populates the empty list model before the view binds its search fields.
            _dashboardPanelModelFactory.PrepareDashboardPanelListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DashboardPanelList(GridCommand command, DashboardPanelListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageDashboardPanels"));
            // The search flags are three-state: -1 gives null (no filter), 1 gives true, and any
            // other value gives false. For example, SearchIsActive = 0 asks for inactive panels
            // only. The remaining filters are passed as null, so they are not applied. Grid page 1
            // becomes page index 0.
            var items = _dashboardPanelService.GetAllDashboardPanels(
                model.SearchPanelTitle,
                model.SearchIsActive > -1 ? model.SearchIsActive == 1 : (bool?)null,
                model.SearchIsAdminPanel > -1 ? model.SearchIsAdminPanel == 1 : (bool?)null,
                model.SearchIsUserPanel > -1 ? model.SearchIsUserPanel == 1 : (bool?)null,
                null,
                null, null, null, null,
                command.Page - 1, command.PageSize);

            // Total comes from TotalCount rather than the page size, so the pager can show the
            // full number of matching rows.
            var gridModel = new GridModel<DashboardPanelModel>
            {
                Data = items.Select(x => x.ToModel<DashboardPanelModel>()),
                Total = items.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DashboardPanelDelete(GridCommand command, int id, DashboardPanelListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageDashboardPanels"));

            var dashboardPanel = _dashboardPanelService.GetDashboardPanelById(id);
            if (dashboardPanel == null)
                return Content(_localizationService.GetResource("Web.DashboardPanels.NotFound"));

            // The title is read before deletion so the activity log can still name the panel once
            // it is gone.
            var panelTitle = dashboardPanel.PanelTitle;
            _dashboardPanelService.DeleteDashboardPanel(dashboardPanel);
            _userActivityService.InsertActivity(SystemActivityLogTypes.DashboardPanelDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.DashboardPanels.Delete"), panelTitle);

            // Re-runs the list query with the same grid command and search filters, so the grid
            // refreshes the page it was on.
            return DashboardPanelList(command, listModel);
        }

        #endregion List

        #region Users

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DashboardPanelUsersList(GridCommand command, int panelId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageDashboardPanels"));
            // The user filter is null, so this returns every user who has chosen the panel, paged
            // like the main list.
            var items = _dashboardPanelService.GetAllDashboardPanelUsers(panelId, null, command.Page - 1, command.PageSize);

            var gridModel = new GridModel<DashboardPanelUserModel>
            {
                Data = items.Select(x => x.ToModel<DashboardPanelUserModel>()),
                Total = items.TotalCount
            };
            return Json(gridModel);
        }

        #endregion Users

        #region Detail, Create, Edit, Delete

        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // Prepare entity
            var dashboardPanel = _dashboardPanelService.GetDashboardPanelById(id);
            if (dashboardPanel == null)
            {
                // The notification is set before redirecting so the message is shown on the List
                // page.
                ErrorNotification(_localizationService.GetResource("Web.DashboardPanels.NotFound"));
                return RedirectToAction("List");
            }
            // Prepare model
            var model = dashboardPanel.ToModel<DashboardPanelModel>();
            _dashboardPanelModelFactory.PrepareDashboardPanelModel(model);

            return View(model);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // Prepare model
            var model = new DashboardPanelModel();
            _dashboardPanelModelFactory.PrepareDashboardPanelModel(model);

            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [ValidateInput(false)]
        [FormValueRequired("save", "save-new")]
        public ActionResult Create(DashboardPanelModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // The title check ignores case, so "Orders" and "orders" count as duplicates. An empty
            // title or view path matches no row and is left to the validator's message.
            if (_dashboardPanelService.GetAllDashboardPanels().FirstOrDefault(x => x.PanelTitle.ToLower() == model.PanelTitle?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.DashboardPanels.Fields.PanelTitle.Exists"));

            // The view path check follows the same case-insensitive rule as the title check. Both
            // checks always run, so both errors can appear together.
            if (_dashboardPanelService.GetAllDashboardPanels().FirstOrDefault(x => x.ViewFullPath.ToLower() == model.ViewFullPath?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.DashboardPanels.Fields.ViewFullPath.Exists"));

            // Validity here combines model binding validation with any duplicate errors added
            // above.
            if (ModelState.IsValid)
            {
                var DashboardPanel = model.ToEntity<DashboardPanelModel, DashboardPanel>();
                // The creator is stamped from the work context after mapping, so the stored value
                // is always the current user.
                DashboardPanel.CreatedByUserId = _workContext.CurrentUser.Id;
                _dashboardPanelService.InsertDashboardPanel(DashboardPanel);
                _userActivityService.InsertActivity(SystemActivityLogTypes.DashboardPanelInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.DashboardPanels.Insert"), DashboardPanel.PanelTitle);
                SuccessNotification(_localizationService.GetResource("Web.DashboardPanels.Insert"));
                // continueNew is true when the "save-new" button posted the form, which sends the
                // user to a blank Create page; otherwise they return to List.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            // On failure the posted model is prepared again, so the redisplayed view has the same
            // supporting data as the GET request.
            _dashboardPanelModelFactory.PrepareDashboardPanelModel(model);
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // Prepare entity
            var DashboardPanel = _dashboardPanelService.GetDashboardPanelById(id);
            if (DashboardPanel == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.DashboardPanels.NotFound"));
                return RedirectToAction("List");
            }
            // Prepare model
            var model = DashboardPanel.ToModel<DashboardPanelModel>();
            _dashboardPanelModelFactory.PrepareDashboardPanelModel(model);
            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [ValidateInput(false)]
        [FormValueRequired("save", "save-new")]
        public ActionResult Edit(DashboardPanelModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
                return AccessDeniedView();

            // Prepare entity
            var DashboardPanel = _dashboardPanelService.GetDashboardPanelById(model.Id);
            if (DashboardPanel == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.DashboardPanels.NotFound"));
                return RedirectToAction("List");
            }

            // The panel's own Id is excluded, so keeping or re-casing its own title is allowed.
            // For example, panel 5 "Orders" saved as "orders" passes, but the same title fails if
            // panel 6 already holds "Orders".
            if (_dashboardPanelService.GetAllDashboardPanels().FirstOrDefault(x => x.Id != model.Id && x.PanelTitle.ToLower() == model.PanelTitle?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.DashboardPanels.Fields.PanelTitle.Exists"));

            if (_dashboardPanelService.GetAllDashboardPanels().FirstOrDefault(x => x.Id != model.Id && x.ViewFullPath.ToLower() == model.ViewFullPath?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.DashboardPanels.Fields.ViewFullPath.Exists"));

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity instead of creating a new one, so
                // the update applies to that row.
                DashboardPanel = model.ToEntity(DashboardPanel);
                DashboardPanel.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _dashboardPanelService.UpdateDashboardPanel(DashboardPanel);
                _userActivityService.InsertActivity(SystemActivityLogTypes.DashboardPanelUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.DashboardPanels.Update"), DashboardPanel.PanelTitle);
                SuccessNotification(_localizationService.GetResource("Web.DashboardPanels.Update"));
                // After a successful edit, "save-new" goes to a blank Create page, not back to
                // this panel.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            _dashboardPanelModelFactory.PrepareDashboardPanelModel(model);
            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // Always answers with JSON {Result, Note}. Note starts as the no-access message,
            // becomes the not-found message, becomes empty on success, or holds the exception
            // message if deletion fails.
            bool Result = false;
            var note = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageDashboardPanels");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageDashboardPanels))
            {
                var dashboardPanel = _dashboardPanelService.GetDashboardPanelById(id);
                if (dashboardPanel == null)
                {
                    note = _localizationService.GetResource("Web.DashboardPanels.NotFound");
                }
                else
                {
                    // A failure in the delete or the logging is caught and its message returned to
                    // the caller with Result false.
                    try
                    {
                        var panelTitle = dashboardPanel.PanelTitle;
                        _dashboardPanelService.DeleteDashboardPanel(dashboardPanel);
                        _userActivityService.InsertActivity(SystemActivityLogTypes.DashboardPanelDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.DashboardPanels.Delete"), panelTitle);
                        Result = true;
                        note = "";
                    }
                    catch (Exception ex)
                    {
                        Result = false;
                        note = ex.Message;
                    }
                }
            }
            return Json(new { Result = Result, Note = note });
        }

        #endregion  Detail, Create, Edit, Delete

        #region User DashboardPanel Selection

        /// <summary>
        /// Has no permission check, because every signed-in user may choose their own panels.
        /// </summary>
        public ActionResult DashboardPanelSelection()
        {
            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DashboardPanelSelectionList()
        {
            // The admin flag decides which panels are listed: admins get admin panels, and others
            // get user panels. Only active panels are included.
            var currentUserInSystemAdmin = _workContext.CurrentUser.IsSystemAdmin();

            // Each company-category filter is true only when the user has a company whose category
            // has that flag set; otherwise it is null and not applied. Page 0 with int.MaxValue
            // rows returns all matches in one page.
            var DashboardPanels = _dashboardPanelService.GetAllDashboardPanels(null, true, currentUserInSystemAdmin, !currentUserInSystemAdmin, null, null, 
                _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsBroker ? true : (bool?)null,
                _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsLogisticsCarrier ? true : (bool?)null,
                _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsShipper ? true : (bool?)null,
                0, int.MaxValue
                );

            var gridModel = new GridModel<DashboardPanelUserSelectionModel>
            {
                Data = DashboardPanels.Select(x =>
                {
                    var model = new DashboardPanelUserSelectionModel()
                    {
                        DashboardPanelId = x.Id,
                        DashboardPanelTitle = x.PanelTitle,
                        DashboardPanelDescription = x.Description
                    };
                    
                    // For each listed panel, the current user's link to it is looked up. The panel
                    // is marked selected when such a link exists.
                    var selectedDashboardPanel = _dashboardPanelService.GetAllDashboardPanelUsers(x.Id, _workContext.CurrentUser.Id).FirstOrDefault();
                    model.IsSelected = selectedDashboardPanel != null;
                    return model;
                }),
                Total = DashboardPanels.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        public ActionResult DeleteDashboardPanelUser(int panelId)
        {
            bool Result = false;
            // The not-found note covers two cases: the panel does not exist, or the user never
            // selected it. Result becomes true only when a link is actually deleted.
            var note = _localizationService.GetResource("Web.DashboardPanels.NotFound");

            var dashboardPanel = _dashboardPanelService.GetDashboardPanelById(panelId);
            if (dashboardPanel != null)
            {
                var dashboardPanelUser = _dashboardPanelService.GetAllDashboardPanelUsers(panelId, _workContext.CurrentUser.Id)
                    .FirstOrDefault();
                if (dashboardPanelUser != null)
                {
                    _dashboardPanelService.DeleteDashboardPanelUser(dashboardPanelUser);
                    Result = true;
                    note = "";
                }
            }
            return Json(new { Result = Result, Note = note });
        }

        [HttpPost]
        public ActionResult SaveUserDashboardSelection(int[] selectedIds)
        {
            bool Result = false;
            var note = _localizationService.GetResource("Web.DashboardPanels.NoSelection");

            // The user's existing selections are cleared before the input is examined. A null or
            // empty array, or one with no permitted ids, therefore leaves the user with no panels,
            // Result false and the NoSelection note.
            _dashboardPanelService.DeleteDashboardPanelsByUserId(_workContext.CurrentUser.Id);

            if (selectedIds != null && selectedIds.Length > 0)
            {
                var currentUserInSystemAdmin = _workContext.CurrentUser.IsSystemAdmin();
                // The permitted ids are built with the same filters as
                // DashboardPanelSelectionList, so only panels that list could show survive.
                var availablePanelIds = new HashSet<int>(_dashboardPanelService.GetAllDashboardPanels(null, true, currentUserInSystemAdmin, !currentUserInSystemAdmin, null, null,
                    _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsBroker ? true : (bool?)null,
                    _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsLogisticsCarrier ? true : (bool?)null,
                    _workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategory.IsShipper ? true : (bool?)null,
                    0, int.MaxValue
                    ).Select(x => x.Id));
                // For example, selectedIds [3, 7, 9] with permitted ids {3, 9} becomes [3, 9].
                selectedIds = selectedIds.Where(id => availablePanelIds.Contains(id)).ToArray();
            }

            if (selectedIds != null && selectedIds.Length > 0)
            {
                // Clears the user's rows again right before inserting, so afterwards the stored
                // set is exactly the filtered ids.
                _dashboardPanelService.DeleteDashboardPanelsByUserId(_workContext.CurrentUser.Id);
                _dashboardPanelService.InsertDashboardPanelsByIds(selectedIds, _workContext.CurrentUser.Id);

                Result = true;
                note = "";
            }

            return Json(new { Result = Result, Note = note });
        }
        #endregion

        #endregion Methods
    }
}
