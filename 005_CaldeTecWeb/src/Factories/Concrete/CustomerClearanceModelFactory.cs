/*
 * Builds the dropdown option lists for the customer clearance screens, both for the search form
 * and for the single-record form. Each method fills company, customer and warehouse lists on the
 * model it is given. It marks the item whose Id equals the model's current value as selected, and
 * puts a localized placeholder with an empty value first. Warehouse and customer choices come from
 * one set of loading destinations. A warehouse or region manager gets the loading destinations on
 * their own user, and any other user gets every loading destination. Customers are then narrowed
 * to those that own at least one of those destinations.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Holds only injected services. The current user is read from the work context on each call,
    /// so the results depend on who is signed in when a method runs.
    /// </summary>
    public class CustomerClearanceModelFactory : ICustomerClearanceModelFactory
    {
        private readonly ICompanyService _companyService;
        private readonly ICustomerService _customerService;
        private readonly IUnitOfMeasureService _unitOfMeasureService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IWorkContext _workContext;

        public CustomerClearanceModelFactory(ICompanyService companyService, ICustomerService customerService, IUnitOfMeasureService unitOfMeasureService, ILocalizationService localizationService, ITransportDestinationService transportDestinationService, IWorkContext workContext)
        {
            _companyService = companyService;
            _customerService = customerService;
            _unitOfMeasureService = unitOfMeasureService;
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _workContext = workContext;
        }

        /// <summary>
        /// Changes the search model in place and returns nothing. The model's Search values must
        /// already be set, because they decide which entries are marked selected. Calling it again
        /// replaces the lists rather than adding to them.
        /// </summary>
        public void PrepareCustomerClearanceListModel(CustomerClearanceListModel model)
        {

            // Comparing an Id with a null SearchCompanyId gives false, so when no company is
            // searched, only the placeholder inserted below is selected.
            model.AvailableCompanies = _companyService.GetAllCompanies(documentApprovalStatusId: null, companyName: null, cityId: null)
                .Select(x => new SelectListItem()
                {
                    Selected = model.SearchCompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                }).ToList();
            // The placeholder is inserted at index 0 after the projection so that it heads the
            // list. Its empty value posts back as a null SearchCompanyId.
            model.AvailableCompanies.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            IList<TransportDestination> _destinations;
            bool userIsAdmin = false;
            // Managers only get destinations from their own user, filtered to loading destinations
            // so that both branches give the same kind of destination. Every other user takes the
            // else branch and gets all loading destinations.
            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                _destinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination).ToList();
            }
            else
            {
                userIsAdmin = true;
                // Page 0 with a page size of int.MaxValue takes every match in a single page.
                _destinations = _transportDestinationService.GetAllTransportDestinations(countryId: null, cityId: null, destinationName: null, customerId: null, isLoadingDestination: true, companyId: null, pageIndex: 0, pageSize: int.MaxValue).ToList();
            }

            // Loads every customer, then keeps one only if some destination's CustomerId equals
            // its Id. For example, destinations owned by customers 3 and 7 leave just those two
            // customers, even if 50 exist. If there are no destinations, only the placeholder
            // remains.
            model.AvailableCustomers = _customerService.GetAllCustomers(pageIndex: 0, pageSize: int.MaxValue)
                .Where(a => _destinations.Any(x => x.CustomerId == a.Id))
                .Select(x => new SelectListItem()
                {
                    Selected = model.SearchCustomerId == x.Id,
                    Text = x.CustomerName,
                    Value = x.Id.ToString()
                }).ToList();
            model.AvailableCustomers.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchCustomerId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // A fixed three-item list, not a lookup. Here "All" is picked by the value -1 instead
            // of by a null, so a SearchIsApproved outside -1 to 1 leaves no item selected.
            model.AvailableApprovementStatuses = new List<SelectListItem>()
            {
                new SelectListItem()
                {
                    Selected = model.SearchIsApproved == -1,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem()
                {
                    Selected = model.SearchIsApproved == 0,
                    Text = _localizationService.GetResource("Web.CustomerClearance.Fields.IsApproved.No"),
                    Value = "0"
                },
                new SelectListItem()
                {
                    Selected = model.SearchIsApproved == 1,
                    Text = _localizationService.GetResource("Web.CustomerClearance.Fields.IsApproved.Yes"),
                    Value = "1"
                }
            };

            if (_destinations != null && _destinations.Any() && _destinations.First().Regions != null && _destinations.First().Regions.Count > 0 && !userIsAdmin)
            {
                var _myDestinationsRegionIds = _destinations.Where(a => a.Regions != null && a.Regions.Count > 0).Select(a => a.Regions.First().Id).Distinct().ToList();
            }

            // The label starts with the customer location code when that code has text. For
            // example, code "A12" and name "Depot" give "A12 - Depot", while a null or blank code
            // gives just "Depot".
            model.AvailableWarehouses = _destinations
                .Select(x => new SelectListItem()
                {
                    Selected = model.SearchTransportDestinationId == x.Id,
                    Text = (!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty) + x.DestinationName,
                    Value = x.Id.ToString()
                }).ToList();
            model.AvailableWarehouses.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Fills the company, customer and warehouse lists for a single clearance record. The placeholder here
        /// is "Choose" rather than "All", because a value has to be picked.
        /// </summary>
        public void PrepareCustomerClearanceModel(CustomerClearanceModel model)
        {
            // Called with the service's default arguments, unlike the list method's explicit null
            // filters, so the set of companies shown here can differ from the search screen.
            var _availableCompanies = _companyService.GetAllCompanies();
            model.AvailableCompanies = _availableCompanies
                .Select(x => new SelectListItem()
                {
                    Selected = model.CompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                }).ToList();
            model.AvailableCompanies.Insert(0, new SelectListItem()
            {
                Selected = !model.CompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // This is the same manager/other split as in the list method. A change to who may see
            // which destinations has to be made in both places.
            IList<TransportDestination> _destinations;
            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                _destinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination).ToList();
            }
            else
            {
                _destinations = _transportDestinationService.GetAllTransportDestinations(countryId: null, cityId: null, destinationName: null, customerId: null, isLoadingDestination: true, companyId: null, pageIndex: 0, pageSize: int.MaxValue).ToList();
            }

            model.AvailableCustomers = _customerService.GetAllCustomers(pageIndex: 0, pageSize: int.MaxValue)
                .Where(a => _destinations.Any(x => x.CustomerId == a.Id))
                .Select(x => new SelectListItem()
                {
                    Selected = model.CustomerId == x.Id,
                    Text = x.CustomerName,
                    Value = x.Id.ToString()
                }).ToList();
            // If model.CustomerId names a customer that the destination filter removed, no entry
            // is selected. The Choose entry is not selected either, because CustomerId has a
            // value.
            model.AvailableCustomers.Insert(0, new SelectListItem()
            {
                Selected = !model.CustomerId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // The warehouses are the same scoped loading destinations, shown as on the list screen.
            model.AvailableWarehouses = _destinations
                .Select(x => new SelectListItem()
                {
                    Selected = model.WarehouseId == x.Id,
                    Text = (!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty) + x.DestinationName,
                    Value = x.Id.ToString()
                }).ToList();
            // The same applies here: a WarehouseId outside the scoped destinations leaves the
            // whole warehouse list unselected.
            model.AvailableWarehouses.Insert(0, new SelectListItem()
            {
                Selected = !model.WarehouseId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }
    }
}
