/*
 * Serves the MVC screens and Telerik grid endpoints for customer clearances and their nested
 * customer invoices and invoice items, including listing, creating, deleting, approving,
 * re-running and exporting to Excel. Every action first checks the ManageCustomerClearances
 * permission, then loads or changes entities through the clearance and invoice services and maps
 * them to models with ToModel or ToEntity. Grid actions convert the grid's 1-based page number to
 * a 0-based page index. After a delete, they return the refreshed grid by calling the matching
 * list action. The current user's roles, read from the work context, decide the auto-delete flag,
 * who may delete or re-run approved clearances, and who gets the duplicate check on create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Controllers
{
    public partial class CustomerClearanceController : BaseSystemController
    {
        #region Fields

        private readonly ICustomerClearanceService _customerClearanceService;
        private readonly ICustomerClearanceModelFactory _customerClearanceModelFactory;
        private readonly ICustomerInvoiceService _customerInvoiceService;
        private readonly ICustomerInvoiceModelFactory _customerInvoiceModelFactory;
        private readonly IWorkContext _workContext;
        private readonly IExportManager _exportManager;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through constructor injection and are only stored; the
        /// controller keeps no other state between requests.
        /// </summary>
        public CustomerClearanceController(ICustomerClearanceService customerClearanceService,
            ICustomerClearanceModelFactory customerClearanceModelFactory,
            ICustomerInvoiceService customerInvoiceService,
            ICustomerInvoiceModelFactory customerInvoiceModelFactory,
            IWorkContext workContext,
            IExportManager exportManager,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IPermissionService permissionService,
            ISettingService settingService)
        {
            _customerClearanceService = customerClearanceService;
            _customerClearanceModelFactory = customerClearanceModelFactory;
            _customerInvoiceService = customerInvoiceService;
            _customerInvoiceModelFactory = customerInvoiceModelFactory;
            _workContext = workContext;
            _exportManager = exportManager;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _permissionService = permissionService;
            _settingService = settingService;
        }

        #endregion

        #region Action

        /// <summary>
        /// The bare controller URL has no page of its own, so it forwards to the clearance list.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page with a prepared filter model and a flag that says whether running
        /// a clearance in SQL Server is enabled.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var model = new CustomerClearanceListModel();
            _customerClearanceModelFactory.PrepareCustomerClearanceListModel(model);

            var settingValue = _settingService.GetSetting("Is.ClearanceRunInSqlServer.Enabled", false);

            // The flag defaults to false when the setting is missing or its value is empty.
            // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
            // FormatException for any other text.
            var settingValueIsTrue = false;
            if (settingValue != null)
            {
                if (!string.IsNullOrEmpty(settingValue?.Value))
                {
                    settingValueIsTrue = (System.Convert.ToBoolean(settingValue?.Value));
                }
            }

            // Passed to the view through ViewBag rather than the model.
            ViewBag.IsClearanceRunInSqlServerEnabled = settingValueIsTrue;
            return View(model);
        }

        /// <summary>
        /// Grid data source for the clearance list: it applies the search filters, pages the
        /// results and returns JSON with the page rows and the total count.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerClearanceList(GridCommand command, CustomerClearanceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            IList<int> transportDestinatonsId = null;
            bool? autoDelete = null;
            if (model.SearchTransportDestinationId == null)
            {
                if (!(_workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsMainRegionManager()))
                {
                    if (_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager())
                    {
                        transportDestinatonsId = _workContext.CurrentUser.AuthorizedTransportDestinations
                            .Where(a => a.IsLoadingDestination).Select(a => a.Id).Distinct().ToList();
                    }
                }
            }

            // System admins and main region managers query with getAutoDelete false. For every
            // other user autoDelete stays null when it reaches the service.
            if (_workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsMainRegionManager())
            {
                autoDelete = false;
            }

            // SearchIsApproved acts as a three-way filter: -1 gives null (no filter), 0 gives
            // false and any positive value gives true. Page 1 from the grid becomes pageIndex 0.
            var transportOrders = _customerClearanceService.GetCustomerClearances(
                model.SearchCompanyId,
                model.SearchCustomerId,
                model.SearchTransportDestinationId,
                false,
                model.SearchIsApproved > -1 ? Convert.ToBoolean(model.SearchIsApproved) : (bool?)null,
                model.SearchClearanceDateFrom,
                model.SearchClearanceDateTo,
                model.SearchApprovedDate,
                getAutoDelete: autoDelete,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);
            var gridModel = new GridModel<CustomerClearanceModel>
            {
                Data = transportOrders.Select(x => x.ToModel()),
                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Deletes one clearance and answers with the refreshed grid page. Missing or forbidden
        /// cases return a plain localized text instead of grid JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerClearanceDelete(GridCommand command, int id, CustomerClearanceListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerClearance = _customerClearanceService.GetCustomerClearanceById(id);

            if (customerClearance == null)
            {
                return Content(_localizationService.GetResource("Web.CustomerClearances.IdNotFound"));
            }

            // Only system admins may delete a clearance that is already approved.
            if (!_workContext.CurrentUser.IsSystemAdmin() && customerClearance != null && customerClearance.IsApproved)
            {
                return Content(_localizationService.GetResource("Web.CustomerClearances.Approved.Delete.NotAllowed"));
            }

            // The summary text is built before the delete, so the activity log still gets company,
            // customer, date and total after the entity is gone.
            var customerClearanceInfo = $"{customerClearance.Company.CompanyName} - {customerClearance.Customer.CustomerName} - {customerClearance.CustomerClearanceDate} - {customerClearance.TotalClearanceAmount}";
            _customerClearanceService.DeleteCustomerClearance(customerClearance);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerClearanceDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.CustomerClearance.Delete"),
                customerClearanceInfo); ;

            SuccessNotification(_localizationService.GetResource("Web.CustomerClearance.Delete.Success"));
            // Reuses the list action with the same grid command and filters, so the client
            // receives the current page without the deleted row.
            return CustomerClearanceList(command, listModel);
        }

        /// <summary>
        /// Shows one clearance. An unknown id sends the user back to the list with an error
        /// notification.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerClearance = _customerClearanceService.GetCustomerClearanceById(id);

            if (customerClearance == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerClearances.IdNotFound"));
                return RedirectToAction("List");
            }

            // The factory fills the clearance model first. The nested invoice list model is then
            // prepared separately for the invoice grid on the same page.
            var model = customerClearance.ToModel();
            _customerClearanceModelFactory.PrepareCustomerClearanceModel(model);
            _customerInvoiceModelFactory.PrepareCustomerInvoiceListModel(model.CustomerInvoiceListModel);

            return View(model);
        }

        /// <summary>
        /// Shows an empty create form whose select lists and other data come from the model
        /// factory.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var model = new CustomerClearanceModel();
            _customerClearanceModelFactory.PrepareCustomerClearanceModel(model);
            return View(model);
        }

        /// <summary>
        /// The save-new button sets continueNew, which decides where the user goes after a
        /// successful save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(CustomerClearanceModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            // Existing clearances for the same company, customer, warehouse and date range are
            // fetched up front, with no page limit and getAutoDelete false. A null id becomes a
            // null filter.
            var customerClearances = _customerClearanceService.GetCustomerClearances(
                model.CompanyId ?? new int?(),
                model.CustomerId ?? new int?(),
                model.WarehouseId ?? new int?(),
                false, 
                null, 
                model.ClearanceFromDate,
                model.ClearanceToDate,
                null, 
                pageSize: int.MaxValue,
                getAutoDelete: false).ToList();

            // A warehouse is required; both null and 0 count as missing. Every return to the form
            // re-runs the factory so its lists are filled again.
            if (model.WarehouseId == null || model.WarehouseId == 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportRequests.Storage.ShouldEnter"));
                _customerClearanceModelFactory.PrepareCustomerClearanceModel(model);
                return View(model);
            }

            if (!ModelState.IsValid)
            {
                _customerClearanceModelFactory.PrepareCustomerClearanceModel(model);
                return View(model);
            }

            if (customerClearances.Count > 0)
            {
                var customerClearanceExists = false;
                // && binds tighter than ||, so the duplicate check runs for system admins when a
                // warehouse is set, or for any main region manager. Other users skip it.
                if (model.WarehouseId != null && _workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsMainRegionManager())
                {
                    foreach (var customerClearance in customerClearances)
                    {
                        // Dates are compared as dd.MM.yyyy strings, so only the calendar day
                        // matters. For example, 01.03 10:00 matches 01.03 00:00. A duplicate needs
                        // both the from and the to dates to match one existing clearance.
                        if (model.ClearanceFromDate != null && customerClearance.ClearanceFromDate.ToString("dd.MM.yyyy") == model.ClearanceFromDate.Value.ToString("dd.MM.yyyy"))
                        {
                            if (model.ClearanceToDate != null && customerClearance.ClearanceToDate.ToString("dd.MM.yyyy") == model.ClearanceToDate.Value.ToString("dd.MM.yyyy"))
                            {
                                customerClearanceExists = true;
                                break;
                            }
                        }
                    }
                    if (customerClearanceExists)
                    {
                        ModelState.AddModelError("", _localizationService.GetResource("Web.CustomerClearance.Exists"));
                        _customerClearanceModelFactory.PrepareCustomerClearanceModel(model);
                        return View(model);
                    }
                }

            }

            // Auto-delete is set only for warehouse managers and region managers who are neither
            // system admin nor main region manager. Everyone else creates clearances with
            // AutoDelete false.
            var isAutoDelete = false;
            if (!(_workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsMainRegionManager()))
            {
                if (_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager())
                {
                    isAutoDelete = true;
                }
            }

            // New clearances always start with the SQL Server run flag off and record the creating
            // user.
            var customerClearanceEntity = model.ToEntity();
            customerClearanceEntity.CreatedByUserId = _workContext.CurrentUser.Id;
            customerClearanceEntity.AutoDelete = isAutoDelete;
            customerClearanceEntity.ClearanceRunInSqlServer = false;
            _customerClearanceService.InsertCustomerClearance(customerClearanceEntity);

            _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerClearanceInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.CustomerClearance.Insert"),
                customerClearanceEntity.Id);

            // The re-run info message is shown after a create as well.
            SuccessNotification(_localizationService.GetResource("Web.CustomerClearance.ReRun.Info"));
            return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
        }

        /// <summary>
        /// Builds an Excel file of the clearance details. The customer id chooses the export
        /// layout, and the file name is made from the customer name, a localized word and the
        /// clearance date.
        /// </summary>
        public ActionResult ExportExcelAll(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerClearance = _customerClearanceService.GetCustomerClearanceById(id);

            var customerClearanceDetails = _customerClearanceService.GetCustomerClearanceDetails(id);

            // If no clearance has this id, reading CustomerId throws inside this try. The error is
            // then shown as a notification and the user lands on the list.
            try
            {
                byte[] bytes = null;

                // Customer ids 1 to 4 each map to their own export method. Any other id leaves
                // bytes null, so no file is returned and the action redirects to the list.
                switch (customerClearance.CustomerId)
                {
                    case 1:
                        bytes = _exportManager.ExportSelnoniaCustomerClearanceDetailsToXlsx(customerClearanceDetails);
                        break;
                    case 2:
                        bytes = _exportManager.ExportA101CustomerClearanceDetailsToXlsx(customerClearanceDetails);
                        break;
                    case 3:
                        bytes = _exportManager.ExportLORLAROCustomerClearanceDetailsToXlsx(customerClearanceDetails);
                        break;
                    case 4:
                        bytes = _exportManager.ExportEVECustomerClearanceDetailsToXlsx(customerClearanceDetails);
                        break;
                }

                if (bytes != null)
                    return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), $"{customerClearance.Customer.CustomerName} {_localizationService.GetResource("web.common.clearance")} ({customerClearance.CustomerClearanceDate:dd.MM.yyyy}).xlsx");
            }
            catch (Exception exc)
            {
                ErrorNotification(exc);
            }

            return RedirectToAction("List");
        }

        #endregion

        #region CustomerInvoice

        /// <summary>
        /// Grid data source for invoices under one clearance, filtered by accounting software
        /// status, invoice number and invoice date range.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerInvoiceList(GridCommand command, int customerClearanceId, CustomerInvoiceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerInvoices = _customerInvoiceService.GetCustomerInvoices(
                customerClearanceId,
                model.SearchAccountingSoftwareStatusId,
                model.SearchInvoiceNumber,
                model.SearchInvoiceDateFrom,
                model.SearchInvoiceDateTo,
                false,
                command.Page - 1,
                command.PageSize);
            var gridModel = new GridModel<CustomerInvoiceModel>
            {
                Data = customerInvoices.Select(x => x.ToModel()),
                Total = customerInvoices.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Deletes one invoice and returns the refreshed invoice grid for the same clearance. An
        /// unknown id only adds an error notification before returning the grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerInvoiceDelete(GridCommand command, int customerClearanceId, int id, CustomerInvoiceListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerInvoice = _customerInvoiceService.GetCustomerInvoiceById(id);
            if (customerInvoice == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerInvoices.IdNotFound"));
                return CustomerInvoiceList(command, customerClearanceId, listModel);
            }

            // The invoice number is kept before the delete so it can be written to the activity
            // log.
            var customerInvoiceInfo = customerInvoice.InvoiceNumber;
            _customerInvoiceService.DeleteCustomerInvoice(customerInvoice);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerInvoiceDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.CustomerInvoice.Delete"),
                customerInvoiceInfo); ;

            SuccessNotification(_localizationService.GetResource("Web.CustomerInvoice.Delete.Success"));

            return CustomerInvoiceList(command, customerClearanceId, listModel);
        }

        #endregion

        #region CustomerInvoiceItem

        /// <summary>
        /// Grid data source for the items of one invoice, paged the same way as the other grids.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerInvoiceItemList(GridCommand command, int customerInvoiceId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var invoiceItems = _customerInvoiceService.GetCustomerInvoiceItems(customerInvoiceId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var gridModel = new GridModel<CustomerInvoiceItemModel>
            {
                Data = invoiceItems.Select(x => x.ToModel()),
                Total = invoiceItems.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Deletes one invoice item and returns the refreshed item grid. An unknown id adds an
        /// error notification and still returns the grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerInvoiceItemDelete(GridCommand command, int customerInvoiceId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerInvoiceItem = _customerInvoiceService.GetCustomerInvoiceItemById(id);
            if (customerInvoiceItem == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerInvoiceItems.IdNotFound"));
                return CustomerInvoiceItemList(command, customerInvoiceId);
            }

            var customerInvoiceItemInfo = customerInvoiceItem.InvoiceItemNumber;
            _customerInvoiceService.DeleteCustomerInvoiceItem(customerInvoiceItem);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerInvoiceItemDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.CustomerInvoiceItem.Delete"),
                customerInvoiceItemInfo);

            SuccessNotification(_localizationService.GetResource("Web.CustomerInvoiceItems.Delete.Success"));

            return CustomerInvoiceItemList(command, customerInvoiceId);
        }

        #endregion

        #region Operations

        /// <summary>
        /// Bulk approval called from script. It returns JSON with a success flag and a message
        /// rather than an access-denied view.
        /// </summary>
        [HttpPost]
        public JsonResult ApproveCustomerClearances(int[] customerClearanceIds)
        {
            var success = false;
            // The message starts as the no-access text with the permission's system name. It stays
            // that way only when authorization fails.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomerClearances.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
            {
                message = "";
                List<int> customerClearanceIdsNotHasTransportOrders = new List<int>();

                // Each id is checked on its own. Clearances that still have transport orders with
                // a vehicle assigned are left out, and their warehouse and date range are added to
                // the message.
                for (int i = 0; i < customerClearanceIds.Length; i++)
                {
                    var transportOrders = _customerClearanceService.CheckClearanceHasVehicleAssignedTransportOrders(customerClearanceIds[i]);
                    if (transportOrders != null && transportOrders.Count > 0)
                    {
                        var customerClearance = _customerClearanceService.GetCustomerClearanceById(customerClearanceIds[i]);
                        message += $"{_localizationService.GetResource("web.common.clearance")} : {customerClearance.Warehouse.DestinationName} ({ customerClearance.ClearanceFromDate.ToShortDateString()} - { customerClearance.ClearanceToDate.ToShortDateString()}) {_localizationService.GetResource("web.unconfirmed.unclosed.transport.order")} ";
                    }
                    else
                    {
                        customerClearanceIdsNotHasTransportOrders.Add(customerClearanceIds[i]);
                    }
                }

                // The remaining ids are approved in one service call. success turns true only when
                // that call returns a positive count. If every id was blocked, or the array was
                // empty, success stays false.
                if (customerClearanceIdsNotHasTransportOrders.Count > 0)
                {
                    var result = _customerClearanceService.ApproveCustomerClearances(customerClearanceIdsNotHasTransportOrders.ToArray(), _workContext.CurrentUser.Id);
                    if (result > 0)
                    {
                        success = true;
                        message += _localizationService.GetResource("Web.CustomerClearance.Approve.Success");
                    }
                    else
                    {
                        message += _localizationService.GetResource("Web.CustomerClearance.Approve.Error");
                    }
                }
            }

            return Json(new
            {
                success = success,
                message = message
            });
        }

        /// <summary>
        /// Marks a clearance to run again outside SQL Server by resetting its status to 0 and
        /// clearing the SQL Server flag. Approved clearances can be re-run only by system admins.
        /// </summary>
        public ActionResult ReRun(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerClearance = _customerClearanceService.GetCustomerClearanceById(id);

            if (customerClearance == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerClearances.IdNotFound"));
                return RedirectToAction("List");
            }

            if (!_workContext.CurrentUser.IsSystemAdmin() && customerClearance != null && customerClearance.IsApproved)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerClearances.Approved.ReRun.NotAllowed"));
                return RedirectToAction("List");
            }

            customerClearance.ClearanceStatus = 0;
            customerClearance.ClearanceRunInSqlServer = false;

            _customerClearanceService.UpdateCustomerClearance(customerClearance);

            SuccessNotification(_localizationService.GetResource("Web.CustomerClearance.ReRun.Info"));

            return RedirectToAction("List");
        }


        /// <summary>
        /// Same as ReRun, except that it sets ClearanceRunInSqlServer to true so the next run takes
        /// the SQL Server path.
        /// </summary>
        public ActionResult ReRunInSql(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerClearances))
                return AccessDeniedView();

            var customerClearance = _customerClearanceService.GetCustomerClearanceById(id);

            if (customerClearance == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerClearances.IdNotFound"));
                return RedirectToAction("List");
            }

            if (!_workContext.CurrentUser.IsSystemAdmin() && customerClearance != null && customerClearance.IsApproved)
            {
                ErrorNotification(_localizationService.GetResource("Web.CustomerClearances.Approved.ReRun.NotAllowed"));
                return RedirectToAction("List");
            }

            customerClearance.ClearanceStatus = 0;
            customerClearance.ClearanceRunInSqlServer = true;

            _customerClearanceService.UpdateCustomerClearance(customerClearance);

            SuccessNotification(_localizationService.GetResource("Web.CustomerClearance.ReRun.Info"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
