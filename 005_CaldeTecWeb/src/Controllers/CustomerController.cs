/*
 * Serves the customer administration pages and the JSON endpoints behind them: a paged grid,
 * create, detail and edit forms, two delete paths and a drop-down list source. Every action checks
 * permissions first. Full-page actions answer a failed check with the access-denied view, grid
 * actions throw, and DeleteItem reports the failure inside its JSON reply. Reads and writes go
 * through the customer service, and the model factory prepares each model before a form view
 * renders. Each successful insert, update or delete writes an activity log entry, and most also
 * raise a notification.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Customers;
using System;
using System.Linq;
using System.Web.Mvc;
using System.Collections.Generic;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Holds no state of its own beyond the injected services, so each action depends only on its
    /// inputs and those services.
    /// </summary>
    public class CustomerController : BaseSystemController
    {
        private readonly ICustomerService _customerService;
        private readonly ICustomerModelFactory _customerModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

        /// <summary>
        /// Stores the services that every action uses for data access, permission checks, activity
        /// logging, localized text and the current user.
        /// </summary>
        public CustomerController(ICustomerService customerService, ICustomerModelFactory customerModelFactory,
            IPermissionService permissionService, IUserActivityService userActivityService,
            ILocalizationService localizationService, IWorkContext workContext)
        {
            this._customerService = customerService;
            this._customerModelFactory = customerModelFactory;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }

        /// <summary>
        /// Sends the bare controller address to the grid page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        #region Customer

        /// <summary>
        /// Builds only the filter and page model; the grid rows themselves come from CustomerList.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            var model = new CustomerListModel();
            _customerModelFactory.PrepareCustomerListModel(model);
            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerList(GridCommand command, CustomerListModel model)
        {
            // Throws instead of returning the access-denied view because this action answers grid
            // requests with JSON rather than a page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                throw new UnauthorizedAccessException("ManageCustomers");

            // The grid's page number starts at 1, and it is passed minus one, so grid page 1 is
            // sent as index 0 and page 3 as index 2, with the grid's own page size.
            var customers = _customerService.GetAllCustomers(model.SearchCustomerName, model.SearchCountryId, model.SearchCityId, model.SearchTownId, model.SearchEmail, null, true, null, null, false, command.Page - 1, command.PageSize);
            // Total is the full match count, not the size of this page, so the grid can work out
            // how many pages there are.
            var gridModel = new GridModel<CustomerModel>
            {
                Data = customers.Select(x =>
                {
                    return x.ToModel<Core.Domain.Customers.Customer, CustomerModel>();
                }),
                Total = customers.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerDelete(GridCommand command, int id, CustomerListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                throw new UnauthorizedAccessException("ManageCustomers");

            // A missing id raises an ArgumentException with a localized message rather than
            // returning an empty grid.
            var customer = _customerService.GetCustomerById(id);
            if (customer == null)
                throw new ArgumentException(_localizationService.GetResource("Web.Customers.IdNotFound"));

            // The name is read before the delete so the log entry can still name the removed
            // customer.
            var customerName = customer.CustomerName;
            _customerService.DeleteCustomer(customer, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerDelete.SystemKeyword, 
                _localizationService.GetResource("ActivityLog.Customer.Delete"), 
                customerName
            );

            SuccessNotification(_localizationService.GetResource("Web.Customer.Delete.Success"));

            // Re-runs the list query with the same grid command and filters, so the grid redraws
            // its current page without the deleted row.
            return CustomerList(command, listModel);
        }

        /// <summary>
        /// Shows an empty form that the model factory fills before rendering.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            var model = new CustomerModel();
            
            _customerModelFactory.PrepareCustomerModel(model);
            return View(model);
        }

        /// <summary>
        /// saveNew only picks where the browser goes after a successful save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew"), FormValueRequired("save")]
        public ActionResult Create(CustomerModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var entity = model.ToEntity<CustomerModel, Core.Domain.Customers.Customer>();
                // The creating user comes from the work context, not from the posted form.
                entity.AddedByUserId = _workContext.CurrentUser.Id;
                // Phone is taken from FormattedPhone and overrides whatever the mapping copied,
                // and every new customer starts active.
                entity.Phone = model.FormattedPhone;
                entity.IsActive = true;
                _customerService.InsertCustomer(entity);

                _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerInsert.SystemKeyword, 
                    _localizationService.GetResource("ActivityLog.Customer.Insert"), 
                    entity.CustomerName
                );

                SuccessNotification(_localizationService.GetResource("Web.Customer.Insert.Success"));

                // When saveNew is true the user gets a fresh Create form for the next entry;
                // otherwise the user returns to the list.
                return RedirectToAction(saveNew ? "Create" : "List");
            }

            // update model
            _customerModelFactory.PrepareCustomerModel(model);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// An unknown id gives an error notification and a redirect to the list, not an exception,
        /// because this is a full page.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            var customer = _customerService.GetCustomerById(id);
            if (customer == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Customers.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = customer.ToModel<Core.Domain.Customers.Customer, CustomerModel>();
            _customerModelFactory.PrepareCustomerModel(model);
            return View(model);
        }

        /// <summary>
        /// Loads the stored customer into a form model in the same way as Detail; only the view
        /// differs.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            var customer = _customerService.GetCustomerById(id);
            if (customer == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Customers.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = customer.ToModel<Core.Domain.Customers.Customer, CustomerModel>();
            _customerModelFactory.PrepareCustomerModel(model);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew"), FormValueRequired("save")]
        public ActionResult Edit(CustomerModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            // The stored customer is loaded before validation, so an unknown id redirects to the
            // list even when the posted form is also invalid.
            var customer = _customerService.GetCustomerById(model.Id);
            if (customer == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Customers.IdNotFound"));
                return RedirectToAction("List");
            }

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity, then sets Phone from
                // FormattedPhone and IsActive to true, so saving an edit always leaves the
                // customer active.
                customer = model.ToEntity(customer);
                customer.Phone = model.FormattedPhone;
                customer.IsActive = true;

                _customerService.UpdateCustomer(customer);

                // Unlike the insert and delete entries, the update log entry records the
                // customer's Id as well as the name.
                _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Customer.Update"), 
                    customer.Id, customer.CustomerName
                );

                SuccessNotification(_localizationService.GetResource("Web.Customer.Update.Success"));

                return RedirectToAction(saveNew ? "Create" : "List");
            }

            // update model
            _customerModelFactory.PrepareCustomerModel(model);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// Never throws for a denied or missing customer; every outcome comes back as a result flag
        /// and a message.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteItem(int id)
        {
            bool result = false;
            // The no-access message is the default and stays in place when the permission check
            // fails, and result is then false.
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomers.SystemName);
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCustomers))
            {
                var customer = _customerService.GetCustomerById(id);
                if (customer != null)
                {
                    // Any exception from the delete or the logging is caught, and its message is
                    // returned with result false.
                    try
                    {
                        var customerName = customer.CustomerName;

                        _customerService.DeleteCustomer(customer, false);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.Customer.Delete"),
                            customerName
                        );

                        result = true;
                        // An empty message marks success.
                        message = string.Empty;
                    }
                    catch (Exception exc)
                    {
                        result = false;
                        message = exc.Message;
                    }
                }
                else
                {
                    // An unknown id leaves result false and replaces the no-access text with a
                    // not-found message.
                    message = _localizationService.GetResource("Web.Customers.IdNotFound");
                }
            }

            return Json(new { result, message });
        }

        /// <summary>
        /// Any one of the listed permissions is enough, so transport request and order screens can
        /// fill their customer drop-downs.
        /// </summary>
        public ActionResult AllCustomers(string label, int selectedId)
        {
            // The customer drop-down of the transport request and order forms also reads this list.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomers)
                && !_permissionService.Authorize(StandardPermissionProvider.CreateSpotTransportRequest)
                && !_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.CreateTransportOrder)
                && !_permissionService.Authorize(StandardPermissionProvider.TransportOrderEdit))
                throw new UnauthorizedAccessException("ManageCustomers");

            // Page index 0 with a page size of int.MaxValue returns every match as one page.
            var customers = _customerService.GetAllCustomers(null, null, null, null, null, null, true, null, null, false, 0, int.MaxValue);

            // A non-blank label adds a placeholder entry with Id 0 at the top of the list.
            if (!string.IsNullOrWhiteSpace(label))
                customers.Insert(0, new Core.Domain.Customers.Customer() { CustomerName = label, Id = 0 });

            // An Id of 0 becomes an empty string, so the placeholder posts no value; for label
            // "Select" and selectedId 0 the first item is Id "", Name "Select", Selected true.
            var items = customers.Select(m => new { Id = (m.Id > 0 ? m.Id.ToString() : ""), Name = m.CustomerName, Selected = (m.Id == selectedId) }).ToList();
            // AllowGet is required because MVC refuses JSON results for GET requests by default,
            // and this action accepts GET.
            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
