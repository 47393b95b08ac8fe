/*
 * Serves the admin pages for expense type records: a list page whose Telerik grid loads and
 * deletes rows over JSON, create, detail and edit forms, and JSON endpoints that feed drop-down
 * lists. Most actions first check the ManageExpenseTypes permission. Page actions answer a failed
 * check with the access-denied view, while grid actions throw. Each write goes to the expense type
 * service, then is recorded through the user activity service, then sets a notification before
 * redirecting or returning fresh grid data. Audit fields are stamped from the work context's
 * current user before insert and update.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Expenses;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// AccessDeniedView, SuccessNotification and ErrorNotification are not defined here, so they
    /// come from BaseSystemController.
    /// </summary>
    public class ExpenseTypeController : BaseSystemController
    {
        //fields

        private readonly IExpenseTypeService _expenseTypeService;
        /// <summary>
        /// Supplies the current user for the audit fields and for the role filter in
        /// AllExpenseTypes.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Fills the drop-down lists on a model before each form view is rendered, including when a
        /// failed post is shown again.
        /// </summary>
        private readonly IExpenseTypeModelFactory _expenseTypeModelFactory;

        //constructor
        public ExpenseTypeController(IExpenseTypeService expenseTypeService,
            IWorkContext workContext,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IPermissionService permissionService,
            IExpenseTypeModelFactory expenseTypeModelFactory)
        {
            this._expenseTypeService = expenseTypeService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._permissionService = permissionService;
            this._expenseTypeModelFactory = expenseTypeModelFactory;
        }

        #region actions

        //index action
        public ActionResult Index()
        {
            // Index only redirects, so List is the landing page for this controller.
            return RedirectToAction("List");
        }

        //list action
        public ActionResult List()
        {
            // A page request gets a rendered denial view rather than an exception.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            // The view is rendered without a model; its grid fetches its rows by posting to
            // ExpenseTypeList.
            return View();
        }

        #endregion

        #region ExpenseType list

        /// <summary>
        /// Custom binding lets the grid page on the server. Telerik pages start at 1 and the
        /// service index starts at 0, so page 3 with size 10 becomes pageIndex 2. Data holds one
        /// page, and Total carries TotalCount across all pages so the grid can draw its pager.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult ExpenseTypeList(GridCommand command)
        {
            // Grid actions are called over AJAX and expect JSON, so a failed check throws instead
            // of returning a view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageExpenseTypes));

            //get all expenseTypes
            var expenseTypes = _expenseTypeService.GetExpenseTypes(
                pageIndex: command.Page - 1,
                pageSize:command.PageSize);

            //main grid data
            var gridModel = new GridModel<ExpenseTypeModel>
            {
                Data = expenseTypes.Select(x => x.ToModel<ExpenseType, ExpenseTypeModel>()),
                Total = expenseTypes.TotalCount
            };

            //return main grid data
            return Json(gridModel);
        }

        /// <summary>
        /// After the delete, it calls ExpenseTypeList with the same grid command, so the grid gets
        /// the current page refreshed.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult ExpenseTypeDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageExpenseTypes));

            //get expenseType by id
            var expenseType = _expenseTypeService.GetExpenseTypeById(id);
            // An unknown id throws with the localized not-found text; no grid data is returned.
            if (expenseType == null)
                throw new ArgumentException(_localizationService.GetResource("Web.ExpenseTypes.IdNotFound"));

            //record name of model here in case it gets deleted
            var name = expenseType.ExpenseTypeName;

            //delete expenseType
            _expenseTypeService.DeleteExpenseType(expenseType);

            //insert log
            _userActivityService.InsertActivity(SystemActivityLogTypes.ExpenseTypeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.ExpenseType.Delete"), name);

            //success
            SuccessNotification(_localizationService.GetResource("Web.ExpenseType.Delete.Success"));

            //return updated model
            return ExpenseTypeList(command);
        }

        #endregion

        #region Create

        //create expenseType (GET)
        public ActionResult Create()
        {
            //check permission
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            //create model
            var model = new ExpenseTypeModel();

            //prepare drop down lists
            _expenseTypeModelFactory.PrepareExpenseTypeModel(model);

            return View(model);
        }

        //create expenseType (POST)
        [HttpPost, FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Create(ExpenseTypeModel model, bool saveNew)
        {
            //check permission
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            // Creation and last-update fields are both set to the current user. Each gets its own
            // DateTime.UtcNow call, so the two times can differ slightly.
            if (ModelState.IsValid)
            {
                //convert model to entity
                var expenseType = model.ToEntity<ExpenseTypeModel, ExpenseType>();
                expenseType.CreatedByUserId = _workContext.CurrentUser.Id;
                expenseType.CreatedOn = DateTime.UtcNow;
                expenseType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                expenseType.UpdatedOn = DateTime.UtcNow;
                //insert expenseType
                _expenseTypeService.InsertExpenseType(expenseType);

                //insert log
                _userActivityService.InsertActivity(SystemActivityLogTypes.ExpenseTypeInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.ExpenseType.Insert"), expenseType.ExpenseTypeName);

                //success
                SuccessNotification(_localizationService.GetResource("Web.ExpenseType.Insert.Success"));

                // saveNew is true when the save-new button posted the form, which sends the user
                // to a blank Create form; plain save goes back to List.
                return RedirectToAction(saveNew ? "Create" : "List");
            }

            //prepare drop down lists
            _expenseTypeModelFactory.PrepareExpenseTypeModel(model);

            //render view if validation failed
            return View(model);
        }

        #endregion

        #region Detail

        //expenseType detail (GET)
        public ActionResult Detail(int id)
        {
            //check permission
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            //get expenseType by id
            var expenseType = _expenseTypeService.GetExpenseTypeById(id);
            // An unknown id gives an error notification and a redirect to List rather than an
            // exception.
            if (expenseType == null)
            {
                //error
                ErrorNotification(_localizationService.GetResource("Web.ExpenseTypes.IdNotFound"));

                return RedirectToAction("List");
            }

            //convert entity to model
            var model = expenseType.ToModel<ExpenseType, ExpenseTypeModel>();

            //prepare drop down lists
            _expenseTypeModelFactory.PrepareExpenseTypeModel(model);

            //render view
            return View(model);
        }

        #endregion

        #region Edit

        //edit expenseType (GET)
        public ActionResult Edit(int id)
        {
            //check permission
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            //get expenseType by id
            var expenseType = _expenseTypeService.GetExpenseTypeById(id);
            // This follows the same not-found handling as Detail: a notification and a redirect to
            // List.
            if (expenseType == null)
            {
                //error
                ErrorNotification(_localizationService.GetResource("Web.ExpenseTypes.IdNotFound"));

                return RedirectToAction("List");
            }

            //convert entity to model
            var model = expenseType.ToModel<ExpenseType, ExpenseTypeModel>();

            //prepare drop down lists
            _expenseTypeModelFactory.PrepareExpenseTypeModel(model);

            return View(model);
        }

        //edit expenseType (POST)
        [HttpPost, FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Edit(ExpenseTypeModel model, bool saveNew)
        {
            //check permission
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return AccessDeniedView();

            //get expenseType by id
            var expenseType = _expenseTypeService.GetExpenseTypeById(model.Id);
            // The stored record is loaded by model.Id before validation runs. A record that no
            // longer exists therefore redirects to List even when the form is invalid.
            if (expenseType == null)
            {
                //error
                ErrorNotification(_localizationService.GetResource("Web.ExpenseTypes.IdNotFound"));

                return RedirectToAction("List");
            }

            //validate view model
            if (ModelState.IsValid)
            {
                //convert view model to entity
                expenseType = model.ToEntity(expenseType);
                // ToEntity maps the posted values onto the loaded entity. Only the last-update
                // audit fields are stamped here; the creation fields are not set in this action.
                expenseType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                expenseType.UpdatedOn = DateTime.UtcNow;

                //update expenseType
                _expenseTypeService.UpdateExpenseType(expenseType);

                //insert log
                _userActivityService.InsertActivity(SystemActivityLogTypes.ExpenseTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.ExpenseType.Update"),expenseType.Id, expenseType.ExpenseTypeName);

                //success
                SuccessNotification(_localizationService.GetResource("Web.ExpenseType.Update.Success"));

                // The update log passes both the id and the name as format arguments, while the
                // insert and delete logs pass only the name. Save-new then opens a blank Create
                // form.
                return RedirectToAction(saveNew ? "Create" : "List");
            }

            //prepare drop down lists
            _expenseTypeModelFactory.PrepareExpenseTypeModel(model);

            //render view if validation failed
            return View(model);
        }

        #endregion

        #region Drop down list AJAX actions

        //delete item
        [HttpPost]
        public JsonResult DeleteItem(int id)
        {
            // The result starts as a failure carrying the no-access text, formatted with the
            // permission's system name. It is replaced only on the authorized paths.
            var success = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                StandardPermissionProvider.ManageExpenseTypes.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                //get expenseType
                var expenseType = _expenseTypeService.GetExpenseTypeById(id);
                // A missing record leaves success false and changes the message to the not-found
                // text.
                if (expenseType != null)
                {
                    // Exceptions from the delete or the logging are returned as JSON text rather
                    // than an HTTP error. Success is set only after both calls return.
                    try
                    {
                        //record name of model here in case it gets deleted
                        var name = expenseType.ExpenseTypeName;

                        //delete expenseType
                        _expenseTypeService.DeleteExpenseType(expenseType);

                        //insert log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.ExpenseTypeDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.ExpenseType.Delete"), name);

                        success = true;
                        message = string.Empty;
                    }
                    catch (Exception exception)
                    {
                        // If logging throws after the delete has completed, the response still
                        // reports failure.
                        success = false;
                        message = exception.Message;
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.ExpenseTypes.IdNotFound");
                }
            }

            //return JSON view
            return Json(new
            {
                success = success,
                message = message
            });
        }

        //all expenseTypes
        public ActionResult AllExpenseTypes(string label, int selectedId, bool getByUserRoles = false)
        {
            // The current user's role ids are collected only when getByUserRoles is true;
            // otherwise null is passed as userRoleIds.
            var roleIds = getByUserRoles ? _workContext.CurrentUser.UserRoles.Select(x => x.Id).ToArray() : null;

            //get expenseType (all) for label
            var expenseTypes = _expenseTypeService.GetExpenseTypes(userRoleIds: roleIds);

            // A non-blank label adds a placeholder entry with Id 0 at the top of the list. Blank
            // or whitespace labels add nothing.
            if (!string.IsNullOrWhiteSpace(label))
                expenseTypes.Insert(0, new Core.Domain.Expenses.ExpenseType() { ExpenseTypeName = label, Id = 0 });

            // An Id of 0 becomes an empty id string, so the placeholder posts an empty value. An
            // entry is selected when its Id equals selectedId; with a label and selectedId 0, the
            // placeholder is selected.
            var data = expenseTypes
                .Select(m => new
                {
                    id = m.Id > 0 ? m.Id.ToString() : "",
                    name = m.ExpenseTypeName,
                    selected = m.Id == selectedId
                }).ToList();

            // AllowGet is needed because MVC's JsonResult refuses GET requests by default, and
            // this action is not limited to POST.
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        
        #endregion
    }
}
