/*
 * Serves the admin pages for fuel prices recorded per customer: a list page whose grid loads its
 * rows by AJAX post, create and edit forms, an AJAX delete and an Excel export of the filtered
 * list. Each action except Index first checks the ManageFuelPriceFromCustomer permission. Page
 * requests fall back to the access-denied view, while grid, delete and export requests get a
 * localized text or JSON message instead. Reads, writes and filtering go through the fuel price
 * service, and form models are filled by the model factory. Each successful insert, update or
 * delete is written to the user activity log with the customer name and price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Security;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Services.Helpers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Web.Factories;
using CaldeTec.Services.Fuel;
using CaldeTec.Web.Framework.Controllers;

namespace CaldeTec.Web.Controllers
{
    public class FuelPriceFromCustomerController : BaseSystemController
    {
        private readonly IFuelPriceFromCustomerService _fuelPriceCustomerService;
        private readonly IFuelPriceCustomerModelFactory _fuelPriceCustomerModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IExportManager _exportManager;
        /// <summary>
        /// Helper typed to the entity. It is used only in Create, where the mapped entity is
        /// swapped for the object returned by GetProxiedEntity before the insert.
        /// </summary>
        private readonly GenericHelper<FuelPriceFromCustomer> _ghFuelPriceFromCustomer;

        #region Constructors

        public FuelPriceFromCustomerController(IFuelPriceFromCustomerService fuelPriceCustomerService, IFuelPriceCustomerModelFactory fuelPriceCustomerModelFactory, IPermissionService permissionService, IUserActivityService userActivityService, ILocalizationService localizationService, IWorkContext workContext, GenericHelper<FuelPriceFromCustomer> ghFuelPriceFromCustomer, IExportManager exportManager)
        {
            _fuelPriceCustomerService = fuelPriceCustomerService;
            _fuelPriceCustomerModelFactory = fuelPriceCustomerModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _ghFuelPriceFromCustomer = ghFuelPriceFromCustomer;
            _exportManager = exportManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Has no view of its own: a request to Index is sent on to List, which does the permission
        /// check.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        // GET: FuelPriceFromCustomer
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return AccessDeniedView();

            var model = new FuelPriceFromCustomerListModel();
            // The factory fills the empty list model before the view renders. The grid rows are
            // not loaded here but by the FuelPriceFromCustomerList post.
            _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FuelPriceFromCustomerList(GridCommand command, FuelPriceFromCustomerListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageFuelPriceFromCustomer"));

            // The four search fields from the posted filter model narrow the query. The grid's
            // page number is reduced by one before the call, so grid page 1 asks the service for
            // index 0 with PageSize rows.
            var fuelPriceFromCustomer = _fuelPriceCustomerService.GetAllFuelPricesFromCustomers(model.SearchFuelPricePerLiterWithTax, model.SearchCompanyId, model.SearchCustomerId, model.SearchTransportDestinationId, false, command.Page - 1, command.PageSize);

            // Total carries the count of all matching rows, not only this page, so the grid can
            // draw its pager; for example, 45 matches at PageSize 20 gives three pages.
            var gridModel = new GridModel<FuelPriceFromCustomerModel>
            {
                Data = fuelPriceFromCustomer.Select(x => x.ToModel<FuelPriceFromCustomer, FuelPriceFromCustomerModel>()),
                Total = fuelPriceFromCustomer.TotalCount
            };

            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return AccessDeniedView();

            var model = new FuelPriceFromCustomerModel();

            _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerModel(model, null);

            return View(model);
        }

        /// <summary>
        /// FormValueRequired limits this overload to posts carrying save or save-new, and
        /// ParameterBasedOnFormName supplies continueNew from the save-new form value.
        /// </summary>
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [HttpPost, ValidateInput(false)]
        public ActionResult Create(FuelPriceFromCustomerModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return AccessDeniedView();

            // The duplicate check runs before ModelState validation and looks for an existing row
            // with the same price, company, customer and destination. Any match (Count above 0)
            // returns the form with a model-level error, and nothing is saved.
            if (_fuelPriceCustomerService.GetAllFuelPricesFromCustomers(model.FuelPricePerLiterWithTax, model.CompanyId, model.CustomerId, model.TransportDestinationId, false).Count > 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.FuelPriceFromCustomer.Exists"));

                // The model is prepared again the same way as in the GET Create before the form is
                // shown again.
                _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerModel(model, null);

                return View(model);
            }

            if (ModelState.IsValid)
            {
                var fuelPrice = model.ToEntity<FuelPriceFromCustomerModel, FuelPriceFromCustomer>();
                // The creating user comes from the current work context, not from the posted
                // model.
                fuelPrice.CreatedByUserId = _workContext.CurrentUser.Id;
                // fuelPrice is replaced with the helper's result. That object is both inserted and
                // read for Customer.CustomerName in the log entry below.
                fuelPrice = _ghFuelPriceFromCustomer.GetProxiedEntity(fuelPrice);
                _fuelPriceCustomerService.InsertFuelPriceFromCustomer(fuelPrice);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FuelPriceFromCustomerInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.FuelPriceFromCustomer.Insert"), fuelPrice.Customer.CustomerName, fuelPrice.FuelPricePerLiterWithTax);

                SuccessNotification(_localizationService.GetResource("Web.FuelPriceFromCustomer.Insert"), true);
                // When continueNew is true, the user goes back to a blank Create form; otherwise
                // to List.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerModel(model, null);

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return AccessDeniedView();

            var fuelPrice = _fuelPriceCustomerService.GetFuelPriceFromCustomerById(id);
            // Soft-deleted rows (IsDeleted) are handled like missing ones: the user is sent back
            // to List instead of seeing an error.
            if (fuelPrice == null || fuelPrice.IsDeleted)
                return RedirectToAction("List");

            var model = fuelPrice.ToModel<FuelPriceFromCustomer, FuelPriceFromCustomerModel>();

            // Here the loaded entity is passed to the factory, whereas Create passes null.
            _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerModel(model, fuelPrice);
            return View(model);
        }

        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [HttpPost, ValidateInput(false)]
        public ActionResult Edit(FuelPriceFromCustomerModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return AccessDeniedView();

            // The stored entity is reloaded by the posted Id, and the same missing-or-deleted
            // check applies, so a row deleted after the form was opened is not updated.
            var fuelPrice = _fuelPriceCustomerService.GetFuelPriceFromCustomerById(model.Id);
            if (fuelPrice == null || fuelPrice.IsDeleted)
                return RedirectToAction("List");

            // Unlike Create, no duplicate lookup is made before an update.
            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the entity loaded above, and that entity is
                // what gets updated.
                fuelPrice = model.ToEntity(fuelPrice);
                fuelPrice.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _fuelPriceCustomerService.UpdateFuelPriceFromCustomer(fuelPrice);

                _userActivityService.InsertActivity(SystemActivityLogTypes.FuelPriceFromCustomerUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.FuelPriceFromCustomer.Update"), fuelPrice.Customer.CustomerName, fuelPrice.FuelPricePerLiterWithTax);

                SuccessNotification(_localizationService.GetResource("Web.FuelPriceFromCustomer.Update"), true);
                // Even after an edit, save-new leads to a blank Create form rather than back to
                // this record.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On invalid input the factory is called with null, not the stored entity, before the
            // form is shown again.
            _fuelPriceCustomerModelFactory.PrepareFuelPriceFromCustomerModel(model, null);

            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // The reply is always JSON with success and message. The message starts as the
            // no-access text and stays so, with success false, when the permission check fails.
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
            {
                var fuelPriceFromCustomer = _fuelPriceCustomerService.GetFuelPriceFromCustomerById(id);
                if (fuelPriceFromCustomer != null && !fuelPriceFromCustomer.IsDeleted)
                {
                    try
                    {
                        // Customer name and price are read before the delete so the log entry
                        // below can still use them after the row is deleted.
                        var customerName = fuelPriceFromCustomer.Customer.CustomerName;
                        var priceWithTax = fuelPriceFromCustomer.FuelPricePerLiterWithTax;
                        _fuelPriceCustomerService.DeleteFuelPriceFromCustomer(fuelPriceFromCustomer, false);

                        success = true;
                        message = "";

                        _userActivityService.InsertActivity(SystemActivityLogTypes.FuelPriceFromCustomerDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.FuelPriceFromCustomer.Delete"),
                            customerName, priceWithTax);
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        message = ex.Message;
                    }
                }
                else
                {
                    // A missing or already deleted row yields a not-found message with success
                    // false.
                    message = _localizationService.GetResource("web.no.fuel.price.found.customer");
                }
            }

            return Json(new { success, message });
        }

        /// <summary>
        /// Shares the List action name: a post of the List form that carries the exportexcel-all
        /// value is routed here.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(FuelPriceFromCustomerListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPriceFromCustomer))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageFuelPriceFromCustomer"));

            // Page index 0 with int.MaxValue as page size fetches every row matching the current
            // filter, not just the grid's visible page. This query sits outside the try, so its
            // failures do not become an error notification.
            var fuelPriceCustomerFromFilter = _fuelPriceCustomerService.GetAllFuelPricesFromCustomers(model.SearchFuelPricePerLiterWithTax, model.SearchCompanyId, model.SearchCustomerId, model.SearchTransportDestinationId, false, 0, int.MaxValue).ToList();

            try
            {
                var bytes = _exportManager.ExportFuelPricesFromCustomersToXlsx(fuelPriceCustomerFromFilter);
                // The file name is the localized title, a space, today's short date in the
                // server's culture, and .xlsx.
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("web.fuelpricefromcustomer") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception ex)
            {
                // On export failure the error is shown as a notification, and the user is returned
                // to List.
                ErrorNotification(ex, true, true);
                return RedirectToAction("List");
            }
        }
        #endregion
    }
}
