/*
 * Serves the admin pages and AJAX endpoints for formulas, formula math operators and formula
 * parameters, plus a simulator that runs a parameter's SQL function. Each action first checks a
 * permission through IPermissionService, then loads or saves entities through the formula
 * services, writes an activity-log entry and sets a notification before it redirects, renders a
 * view or returns JSON. Grid actions take a Telerik GridCommand whose page number starts at one,
 * and they pass a zero-based page index to the services. The grid delete, insert and update
 * actions end by calling the matching list action, so the grid gets its refreshed page in the same
 * response. Simulation runs from CalculateFormulaParameter into CreateExecutionQuery, which builds
 * a select statement from the stored function name and argument list and then picks one
 * calculation method by the model id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Formulas;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using Telerik.Web.Mvc;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Formulas;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Expenses;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Three groups of actions share this controller, each behind its own permission: formulas need
    /// ManageFormulas, math operators need ManageFormulaMathOperators, and parameters and the
    /// simulator need ManageFormulaParameters.
    /// </summary>
    public class FormulaController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Every service arrives through the constructor and is held read-only for the lifetime of
        /// the controller instance.
        /// </summary>
        private readonly IFormulaService _formulaService;
        private readonly IFormulaMathOperatorService _formulaMathOperatorService;
        private readonly IFormulaParameterService _formulaParameterService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        /// <summary>
        /// Only CurrentUser is read from this work context; its Id is stamped as creator or last
        /// updater on saved entities and is passed to the logger.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly IFormulaModelFactory _formulaModelFactory;
        /// <summary>
        /// The logger is used only by the POST Create action, when the posted parameter id list
        /// cannot be parsed.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// The expense type and promotion type services are used only by the two Edit actions, to
        /// fill ViewBag lists for the edit view.
        /// </summary>
        private readonly Services.Expenses.IExpenseTypeService _expenseTypeService;
        private readonly Services.Promotions.IPromotionTypeService _promotionTypeService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Stores each injected dependency in its field; no call is made and nothing is checked
        /// here.
        /// </summary>
        public FormulaController(IFormulaService formulaService, IFormulaMathOperatorService formulaMathOperatorService, 
            IFormulaParameterService formulaParameterService, IPermissionService permissionService,
            IUserActivityService userActivityService, IWorkContext workContext, ILocalizationService localizationService,
            IFormulaModelFactory formulaModelFactory, ILogger logger, IExpenseTypeService expenseTypeService, 
            Services.Promotions.IPromotionTypeService promotionTypeService)
        {
            this._formulaService = formulaService;
            this._formulaMathOperatorService = formulaMathOperatorService;
            this._formulaParameterService = formulaParameterService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._workContext = workContext;
            this._localizationService = localizationService;
            this._formulaModelFactory = formulaModelFactory;
            this._logger = logger;
            this._expenseTypeService = expenseTypeService;
            this._promotionTypeService = promotionTypeService;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Formulas have no index page of their own, so a request to Index goes straight to the
        /// List action.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the search page for formulas. The grid rows are not loaded here; FormulaList
        /// returns them as JSON, filtered by the search fields of FormulaListModel.
        /// </summary>
        public ActionResult List()
        {
            // Page actions answer a failed permission check with the access-denied view, while the
            // formula grid actions below throw an exception instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            var model = new FormulaListModel();
            // The factory fills the list model, for example with its search options, before the
            // view renders it.
            _formulaModelFactory.PrepareFormulaListModel(model);

            return View(model);
        }

        /// <summary>
        /// With EnableCustomBinding set, paging is done here rather than by the grid, so only one
        /// page of rows is loaded and Total has to be supplied by hand.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaList(GridCommand command, FormulaListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                throw new UnauthorizedAccessException("ManageFormulas");

            // The grid's page number starts at one and the service's index starts at zero. Page 3
            // of size 20 becomes pageIndex 2 and pageSize 20.
            var formulas = _formulaService.GetFormulas(
                formulaName: model.SearchFormulaName,
                transportDestinationId: model.SearchTransportDestinationId,
                transportVehicleTypeId: model.SearchTransportVehicleTypeId,

                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            // Data holds only the current page, mapped to view models, and Total holds the full
            // count of matches. The pager works out its page count from Total.
            var gridModel = new GridModel<FormulaModel>
            {
                Data = formulas.Select(x => x.ToModel<Formula, FormulaModel>()),
                Total = formulas.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// The list model is bound along with the grid command so the current search filters can be
        /// applied again when the refreshed grid page is built.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaDelete(GridCommand command, int id, FormulaListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                throw new UnauthorizedAccessException("ManageFormulas");


            var formula = _formulaService.GetFormulaById(id);
            // An unknown id does not throw. It sets an error notification and still returns the
            // current grid page, so the grid stays usable.
            if (formula == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.IdNotFound"), true);
                return FormulaList(command, listModel);
            }

            // The name is read before the delete so the activity-log entry can still show it after
            // the entity is removed.
            var formulaName = formula.FormulaName;
            _formulaService.DeleteFormula(formula);

            _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaDelete.SystemKeyword,
            _localizationService.GetResource("ActivityLog.Formula.Delete"), formulaName);

            SuccessNotification(_localizationService.GetResource("Web.Formulas.Delete.Success"), true);
            // The JSON result of FormulaList becomes the response, with the same command and
            // filters, so the grid shows the page without the deleted row.
            return FormulaList(command, listModel);
        }

        /// <summary>
        /// Shows an empty create form. The factory fills the model's lists and defaults before the
        /// view renders it.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            var model = new FormulaModel();
            _formulaModelFactory.PrepareFormulaModel(model);
            return View(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this overload to posts that contain the save button, so
        /// other submits of the same form do not reach it.
        /// </summary>
        [HttpPost, FormValueRequired("save")]
        public ActionResult Create(FormulaModel model, FormCollection form)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                try
                {
                    // The hidden field holds comma-separated parameter ids. RemoveEmptyEntries
                    // drops blanks, so "3,,7," gives [3, 7]. Text that is not a number, such as
                    // "3,a", makes Convert.ToInt32 throw, and a missing field makes Split throw on
                    // null; both go to the catch below.
                    model.FormulaParameterIds = System.Array.ConvertAll(form["FormulaParameterIdsString"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                }
                catch (Exception exc)
                {
                    // A bad id list is logged with the current user and reported as a
                    // notification, and the user goes back to the list; the posted form is not
                    // shown again.
                    var msg = _localizationService.GetResource("Web.Formulas.Parameters.Ids.Invalid");
                    _logger.Error(msg, exc, _workContext.CurrentUser);
                    ErrorNotification(msg, true);
                    return RedirectToAction("List");
                }

                // The entity is mapped from the model, including the parsed FormulaParameterIds,
                // and the current user is stamped as its creator before the insert.
                var formula = model.ToEntity<FormulaModel, Formula>();
                formula.CreatedByUserId = _workContext.CurrentUser.Id;
                _formulaService.InsertFormula(formula);

                // SetDefaultFormula is called after InsertFormula and is given formula.Id as it
                // stands once the insert has run.
                if (model.IsDefault)
                {
                    _formulaService.SetDefaultFormula(formula.Id);
                }

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaInsert.SystemKeyword,
                 _localizationService.GetResource("ActivityLog.Formula.Insert"), model.FormulaName);

                SuccessNotification(_localizationService.GetResource("Web.Formulas.Insert.Success"), true);
                return RedirectToAction("List");
            }

            // On a validation failure the factory fills the model's lists again before the form is
            // shown a second time, because those lists are not posted back.
            _formulaModelFactory.PrepareFormulaModel(model);
            return View(model);
        }

        /// <summary>
        /// Read-only view of a formula. A missing id sets an error notification and redirects to
        /// the list.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            var formula = _formulaService.GetFormulaById(id);
            if (formula == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.IdNotFound"), true);
                return RedirectToAction("List");
            }

            var model = formula.ToModel<Formula, FormulaModel>();
            // IsInDetail is set before PrepareFormulaModel, so the flag is already on the model
            // when the factory runs and when the view renders.
            model.IsInDetail = true;
            _formulaModelFactory.PrepareFormulaModel(model);
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            var formula = _formulaService.GetFormulaById(id);
            if (formula == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.IdNotFound"), true);
                return RedirectToAction("List");
            }

            var model = formula.ToModel<Formula, FormulaModel>();
            _formulaModelFactory.PrepareFormulaModel(model);

            // Null filters with page index 0 and page size int.MaxValue load every expense type on
            // one page. The two ViewBag lists reach the view outside the model.
            var expenseTypes = _expenseTypeService.GetExpenseTypes(null, false, null, null, null, null, null, 0, int.MaxValue);
            ViewBag.ExpenseTypes = expenseTypes;
            // Only promotion types whose IsDeleted is false are loaded, again as one page of up to
            // int.MaxValue rows.
            var promotionTypes = _promotionTypeService.GetAllPromotionTypes(x => !x.IsDeleted, 0, int.MaxValue);
            ViewBag.PromotionTypes = promotionTypes;

            return View(model);
        }

        [HttpPost, FormValueRequired("save")]
        public ActionResult Edit(FormulaModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
                return AccessDeniedView();

            // A missing formula is recorded as a model error rather than a redirect, which makes
            // ModelState invalid and sends the request down the redisplay path below.
            var formula = _formulaService.GetFormulaById(model.Id);
            if (formula == null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Formulas.IdNotFound"));

            if (ModelState.IsValid)
            {
                // ToEntity(formula) maps the posted values onto the loaded entity, so the update
                // changes that tracked record and does not create a new one.
                formula = model.ToEntity(formula);
                formula.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _formulaService.UpdateFormula(formula);

                // Setting IsDefault calls SetDefaultFormula for this id. Clearing the box does not
                // call anything that removes the default.
                if (model.IsDefault)
                {
                    _formulaService.SetDefaultFormula(formula.Id);
                }

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaUpdate.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.Formula.Update"), formula.Id, formula.FormulaName);

                SuccessNotification(_localizationService.GetResource("Web.Formulas.Update.Success"), true);
                return RedirectToAction("List");
            }

            // When the form is shown again, the factory lists and both ViewBag lists are rebuilt
            // in the same way as in the GET Edit action, because none of them are posted back.
            _formulaModelFactory.PrepareFormulaModel(model);
            ViewBag.ExpenseTypes = _expenseTypeService.GetExpenseTypes(null, false, null, null, null, null, null, 0, int.MaxValue);
            ViewBag.PromotionTypes = _promotionTypeService.GetAllPromotionTypes(x => !x.IsDeleted, 0, int.MaxValue);
            return View(model);
        }

        /// <summary>
        /// Renders the operator management page with no model.
        /// </summary>
        public ActionResult Operators()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaMathOperators))
                return AccessDeniedView();

            return View();
        }

        /// <summary>
        /// Unlike the formula grid, this grid action returns the access-denied view when the
        /// permission check fails. Deleted operators are left out by the false flag, as far as the
        /// service's argument shows.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaMathOperatorList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaMathOperators))
                return AccessDeniedView();

            // The one-based grid page is converted to a zero-based index, in the same way as in
            // FormulaList.
            var formulaOperators = _formulaMathOperatorService.GetFormulaMathOperators(false, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<FormulaMathOperatorModel>
            {
                Data = formulaOperators.Select(x => x.ToModel<FormulaMathOperator, FormulaMathOperatorModel>()),
                Total = formulaOperators.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaMathOperatorInsert(GridCommand command, FormulaMathOperatorModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaMathOperators))
                return AccessDeniedView();


            // An invalid model inserts nothing and sets no notification; the grid still gets the
            // current page from FormulaMathOperatorList.
            if (ModelState.IsValid)
            {
                // The new operator is mapped from the model and stamped with the current user as
                // creator before the insert.
                var formulaOperator = model.ToEntity<FormulaMathOperatorModel, FormulaMathOperator>();
                formulaOperator.CreatedByUserId = _workContext.CurrentUser.Id;
                _formulaMathOperatorService.InsertFormulaMathOperator(formulaOperator);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaMathOperatorInsert.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.FormulaMathOperator.Insert"), model.MathOperatorName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaMathOperator.Insert.Success"), true);
            }

            return FormulaMathOperatorList(command);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaMathOperatorUpdate(GridCommand command, FormulaMathOperatorModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaMathOperators))
                return AccessDeniedView();


            // The update runs only when the operator exists and the model is valid. In every other
            // case nothing changes and the grid gets its current page without a message.
            var formulaOperator = _formulaMathOperatorService.GetFormulaMathOperatorById(model.Id);
            if (formulaOperator != null && ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded entity, and then the current user is
                // recorded as last updater.
                formulaOperator = model.ToEntity(formulaOperator);
                formulaOperator.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _formulaMathOperatorService.UpdateFormulaMathOperator(formulaOperator);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaMathOperatorUpdate.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.FormulaMathOperator.Update"), 
                  model.Id, model.MathOperatorName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaMathOperator.Update.Success"), true);
            }

            return FormulaMathOperatorList(command);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaMathOperatorDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaMathOperators))
                return AccessDeniedView();

            // An unknown id is ignored without a message. For a known id, the name is read before
            // the delete so the activity-log entry can include it.
            var formulaOperator = _formulaMathOperatorService.GetFormulaMathOperatorById(id);
            if (formulaOperator != null)
            {
                var formulaName = formulaOperator.MathOperatorName;
                // The second argument of DeleteFormulaMathOperator is passed as false here, and
                // the same value is used for the parameter deletes below.
                _formulaMathOperatorService.DeleteFormulaMathOperator(formulaOperator, false);
                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaMathOperatorDelete.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.FormulaMathOperator.Delete"), formulaName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaMathOperator.Delete.Success"), true);
            }

            return FormulaMathOperatorList(command);
        }

        /// <summary>
        /// The parameter page's model is a FormulaSimulateModel filled by the factory, so the
        /// simulation inputs used by CalculateFormulaParameter come from this page's model.
        /// </summary>
        public ActionResult Parameters()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            var model = new FormulaSimulateModel();
            _formulaModelFactory.LoadFormulateSimulateModel(model);
            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaParameterList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            // Returns one page of parameters for the grid, using the same page conversion as the
            // other grid lists.
            var formulaParameters = _formulaParameterService.GetFormulaParameters(false, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<FormulaParameterModel>
            {
                Data = formulaParameters.Select(x => x.ToModel<FormulaParameter, FormulaParameterModel>()),
                Total = formulaParameters.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult FormulaParameterDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            // As with operators, an unknown id falls through to the list refresh without any
            // notification.
            var formulaParameter = _formulaParameterService.GetFormulaParameterById(id);
            if (formulaParameter != null)
            {
                var typeName = formulaParameter.FormulaParameterName;
                _formulaParameterService.DeleteFormulaParameter(formulaParameter, false);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaParameterDelete.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.FormulaParameter.Delete"), typeName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaParameter.Delete.Success"), true);
            }

            return FormulaParameterList(command);
        }

        /// <summary>
        /// Shows an empty parameter form. No factory call is needed, since the model is used as it
        /// is.
        /// </summary>
        public ActionResult ParameterCreate()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            var model = new FormulaParameterModel();
            return View(model);
        }

        /// <summary>
        /// The form can be posted with either "save" or "save-new". ParameterBasedOnFormName binds
        /// saveNew to true when the "save-new" button is the one in the post.
        /// </summary>
        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult ParameterCreate(FormulaParameterModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The new parameter is mapped from the model and stamped with the current user as
                // creator before the insert.
                var formulaParameterMapping = model.ToEntity<FormulaParameterModel, FormulaParameter>();
              
                formulaParameterMapping.CreatedByUserId = _workContext.CurrentUser.Id;
                _formulaParameterService.InsertFormulaParameter(formulaParameterMapping);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaParameterInsert.SystemKeyword,
                 _localizationService.GetResource("ActivityLog.FormulaParameter.Insert"), model.FormulaParameterName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaParameter.Insert.Success"), true);

                // "save-new" goes back to an empty create form for the next entry; "save" goes
                // back to the parameter list.
                return RedirectToAction(saveNew ? "ParameterCreate" : "Parameters");
            }

            // Invalid input shows the same model again with its validation messages.
            return View(model);
        }

        /// <summary>
        /// Loads a parameter into its edit form. An unknown id sets an error notification and sends
        /// the user to the parameter list.
        /// </summary>
        public ActionResult ParameterEdit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            var formulaParameter = _formulaParameterService.GetFormulaParameterById(id);
            if (formulaParameter == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.Parameters.IdNotFound"), true);
                return RedirectToAction("Parameters");
            }

            var model = formulaParameter.ToModel<FormulaParameter, FormulaParameterModel>();
            return View(model);
        }

        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult ParameterEdit(FormulaParameterModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            // Unlike the formula Edit action, a missing parameter here is not turned into a model
            // error. It redirects to the list at once, whether or not the model is valid.
            var formulaParameter = _formulaParameterService.GetFormulaParameterById(model.Id);
            if (formulaParameter == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.Parameters.IdNotFound"), true);
                return RedirectToAction("Parameters");
            }

           
            if (ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded parameter, and the current user is
                // recorded as last updater before the update.
                formulaParameter = model.ToEntity(formulaParameter);
                formulaParameter.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _formulaParameterService.UpdateFormulaParameter(formulaParameter);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaParameterUpdate.SystemKeyword,
                  _localizationService.GetResource("ActivityLog.FormulaParameter.Update"), 
                  model.Id, model.FormulaParameterName);

                SuccessNotification(_localizationService.GetResource("Web.FormulaParameter.Update.Success"), true);
                // The redirect target follows the same rule as ParameterCreate: a new empty form
                // for "save-new", the list for "save".
                return RedirectToAction(saveNew ? "ParameterCreate" : "Parameters");
            }

            return View(model);
        }

        /// <summary>
        /// Read-only view of one parameter, with the same not-found handling as ParameterEdit.
        /// </summary>
        public ActionResult ParameterDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
                return AccessDeniedView();

            var formulaParameter = _formulaParameterService.GetFormulaParameterById(id);
            if (formulaParameter == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Formulas.Parameters.IdNotFound"), true);
                return RedirectToAction("Parameters");
            }

            var model = formulaParameter.ToModel<FormulaParameter, FormulaParameterModel>();
            return View(model);
        }

        /// <summary>
        /// AJAX delete for formulas that always answers with JSON { status, message } and never
        /// with a view, even when permission is denied.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteItem(int id)
        {
            var status = false;
            // The message starts as the no-access text and keeps it when the permission check
            // fails, with status still false.
            var message = _localizationService.GetResource("web.common.no.access");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageFormulas))
            {
                var formula = _formulaService.GetFormulaById(id);
                // A formula already marked IsDeleted gets the same not-found reply as a missing
                // one, so deleting it twice reports an error the second time.
                if (formula != null && !formula.IsDeleted)
                {
                    try
                    {
                        var formulaName = formula.FormulaName;
                        _formulaService.DeleteFormula(formula, false);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaDelete.SystemKeyword,
                          _localizationService.GetResource("ActivityLog.Formula.Delete"), formulaName);

                        status = true;
                        // On success the message is empty. The caller can tell success from
                        // failure only by status.
                        message = "";
                    }
                    catch (Exception exc)
                    {
                        status = false;
                        // Any exception from the delete or from the log write is turned into
                        // status false and the text of the exception chain from ToAllMessages.
                        message = exc.ToAllMessages();
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Formulas.IdNotFound");
                }
            }
            return Json(new { status, message });
        }

        [HttpPost]
        public JsonResult DeleteParameter(int id)
        {
            var status = false;
            // The no-access message is formatted with the parameter permission's SystemName, so
            // the resource text is expected to hold a {0} placeholder.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageFormulaParameters.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
            {
                var formulaParameter = _formulaParameterService.GetFormulaParameterById(id);
                if (formulaParameter != null)
                {
                    try
                    {
                        var formulaName = formulaParameter.FormulaParameterName;
                        _formulaParameterService.DeleteFormulaParameter(formulaParameter, false);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.FormulaParameterDelete.SystemKeyword,
                          _localizationService.GetResource("ActivityLog.FormulaParameter.Delete"), formulaName);

                        status = true;
                        // Unlike DeleteItem, a successful parameter delete returns a localized
                        // success message rather than an empty one.
                        message = _localizationService.GetResource("Web.FormulaParameter.Delete.Success");
                    }
                    catch (Exception exc)
                    {
                        status = false;
                        message = exc.ToAllMessages();
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Formulas.Parameters.IdNotFound");
                }
            }
            return Json(new { status, message });
        }

        /// <summary>
        /// Runs the SQL function of one stored parameter against the inputs in the simulation model
        /// and returns the result together with the inputs that were used.
        /// </summary>
        public JsonResult CalculateFormulaParameter(FormulaSimulateModel model)
        {
            var status = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageFormulaParameters.SystemName);
            // The response model starts empty, so a denied, not-found or failed call still returns
            // a model object with default values.
            var responseModel = new FormulaExecutionResponseModel();

            if (_permissionService.Authorize(StandardPermissionProvider.ManageFormulaParameters))
            {
                // model.Id does two jobs: it picks the stored parameter record here and, inside
                // CreateExecutionQuery, the calculation branch. Parameter id 3, for example, runs
                // CalculateFuelDifference.
                var formulaParameter = _formulaParameterService.GetFormulaParameterById(model.Id);
                if (formulaParameter != null)
                {
                    try
                    {
                        // Errors from the regex check, from building the query or from the service
                        // call are all caught below and reported as status false with the
                        // exception text.
                        responseModel = CreateExecutionQuery(formulaParameter.SqlFunctionName, formulaParameter.SqlFunctionParameterNames, model);

                        status = true;
                        // Status is true and the message is "OK" whenever the parameter exists and
                        // nothing throws, including when the id has no matching branch and the
                        // value stays at its default.
                        message = "OK";
                    }
                    catch (Exception exc)
                    {
                        status = false;
                        message = exc.ToAllMessages();
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Formulas.Parameters.IdNotFound");
                }
            }

            // The result goes out under the key "model" next to status and message.
            return Json(new { status, message, model = responseModel });
        }

        /// <summary>
        /// Builds "select name(args)" from the parameter's stored function name and argument list,
        /// then hands it to the service method that matches model.Id along with that branch's
        /// inputs.
        /// </summary>
        private FormulaExecutionResponseModel CreateExecutionQuery(string queryName, string parameters, FormulaSimulateModel model)
        {
            // The function name may contain only word characters, dots and square brackets, such
            // as [dbo].[fnName]. The argument list may contain only word characters, @, commas,
            // whitespace and dots. Anything else throws ArgumentException before a query string is
            // built.
            if (!Regex.IsMatch(queryName ?? "", @"^[\w\.\[\]]*$") || !Regex.IsMatch(parameters ?? "", @"^[\w@,\s\.]*$"))
                throw new ArgumentException("Invalid SQL function definition.");

            // With queryName "dbo.fnWage" and parameters "@DateFrom, @DateTo" this gives "select
            // dbo.fnWage(@DateFrom, @DateTo)". The argument names in the text are meant to line up
            // with the values each service method supplies.
            string query = string.Format("select {0}({1})", queryName, parameters);

            decimal execValue;
            // Each case reads its own sub-model of FormulaSimulateModel. Only the sub-model for
            // the chosen id is read, so the others may be left unfilled.
            switch (model.Id)
            {
                case 1:
                    // The wage branch passes the date range, the vehicle, the vehicle type, the
                    // region and the vehicle category, and echoes all of them back next to the
                    // computed value.
                    execValue = _formulaParameterService.CalculateWage(query,
                        model.WageModel.DateFrom,
                        model.WageModel.DateTo,
                        model.WageModel.TransportVehicleId,
                        model.WageModel.TransportVehicleTypeId,
                        model.WageModel.RegionId,
                        model.WageModel.TransportVehicleCategoryId);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        DateFrom = model.WageModel.DateFrom,
                        DateTo = model.WageModel.DateTo,
                        TransportVehicleId = model.WageModel.TransportVehicleId,
                        TransportVehicleTypeId = model.WageModel.TransportVehicleTypeId,
                        RegionId = model.WageModel.RegionId,
                        TransportVehicleCategoryId = model.WageModel.TransportVehicleCategoryId
                    };
                case 2:
                    // Note the order of arguments here: the vehicle comes first, then the date
                    // range, then the destination.
                    execValue = _formulaParameterService.CalculateServiceBonus(query,
                        model.ServiceBonusModel.TransportVehicleId,
                        model.ServiceBonusModel.DateFrom,
                        model.ServiceBonusModel.DateTo,
                        model.ServiceBonusModel.TransportDestinationId);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        TransportVehicleId = model.ServiceBonusModel.TransportVehicleId,
                        DateFrom = model.ServiceBonusModel.DateFrom,
                        DateTo = model.ServiceBonusModel.DateTo,
                        TransportDestinationId = model.ServiceBonusModel.TransportDestinationId,
                    };
                case 3:
                    // Fuel difference, wage deduction and toll fee all take the same three inputs,
                    // a vehicle and a date range, and return them with the value.
                    execValue = _formulaParameterService.CalculateFuelDifference(query,
                        model.FuelDifferenceModel.TransportVehicleId,
                        model.FuelDifferenceModel.DateFrom,
                        model.FuelDifferenceModel.DateTo);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        TransportVehicleId = model.FuelDifferenceModel.TransportVehicleId,
                        DateFrom = model.FuelDifferenceModel.DateFrom,
                        DateTo = model.FuelDifferenceModel.DateTo
                    };
                case 4:
                    execValue = _formulaParameterService.CalculateWageDeduction(query,
                        model.WageDeductionModel.TransportVehicleId,
                        model.WageDeductionModel.DateFrom,
                        model.WageDeductionModel.DateTo);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        TransportVehicleId = model.WageDeductionModel.TransportVehicleId,
                        DateFrom = model.WageDeductionModel.DateFrom,
                        DateTo = model.WageDeductionModel.DateTo
                    };
                case 5:
                    execValue = _formulaParameterService.CalculateTollFee(query,
                        model.TollFeeModel.TransportVehicleId,
                        model.TollFeeModel.DateFrom,
                        model.TollFeeModel.DateTo);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        TransportVehicleId = model.TollFeeModel.TransportVehicleId,
                        DateFrom = model.TollFeeModel.DateFrom,
                        DateTo = model.TollFeeModel.DateTo
                    };

                case 6:
                    // The kilometer bonus also narrows the calculation by material product group
                    // and city, and both come back in the response.
                    execValue = _formulaParameterService.CalculateKilometerBonus(query,
                        model.KilometerBonusModel.TransportVehicleId,
                        model.KilometerBonusModel.DateFrom,
                        model.KilometerBonusModel.DateTo,
                        model.KilometerBonusModel.MaterialProductGroupId,
                        model.KilometerBonusModel.CityId);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        TransportVehicleId = model.KilometerBonusModel.TransportVehicleId,
                        DateFrom = model.KilometerBonusModel.DateFrom,
                        DateTo = model.KilometerBonusModel.DateTo,
                        MaterialProductGroupId = model.KilometerBonusModel.MaterialProductGroupId,
                        CityId = model.KilometerBonusModel.CityId
                    };
                case 7:
                    // The promotion bonus takes the most inputs, eight besides the query and led
                    // by the promotion type, and each one is copied into the response.
                    execValue = _formulaParameterService.CalculatePromotionBonus(query, 
                        model.PromotionBonusModel.PromotionTypeId,
                        model.PromotionBonusModel.DateFrom,
                        model.PromotionBonusModel.DateTo,
                        model.PromotionBonusModel.TransportVehicleId,
                        model.PromotionBonusModel.TransportVehicleTypeId,
                        model.PromotionBonusModel.RegionId,
                        model.PromotionBonusModel.TransportDestinationId,
                        model.PromotionBonusModel.MaterialProductGroupId);
                    return new FormulaExecutionResponseModel
                    {
                        Value = execValue,
                        PromotionTypeId = model.PromotionBonusModel.PromotionTypeId,
                        DateFrom = model.PromotionBonusModel.DateFrom,
                        DateTo = model.PromotionBonusModel.DateTo,
                        TransportVehicleId = model.PromotionBonusModel.TransportVehicleId,
                        TransportVehicleTypeId = model.PromotionBonusModel.TransportVehicleTypeId,
                        RegionId = model.PromotionBonusModel.RegionId,
                        TransportDestinationId = model.PromotionBonusModel.TransportDestinationId,
                        MaterialProductGroupId = model.PromotionBonusModel.MaterialProductGroupId,

                    };

            }
            // Any id outside 1 to 7 runs no query and returns an empty response whose Value is the
            // default decimal, zero.
            return new FormulaExecutionResponseModel();
        }

        #endregion Methods
    }
}
