/*
 * Fills the dropdown lists of the fuel-price-from-customer screens with customers, loading
 * destinations and companies. There are two forms: one for the search list, keyed on the model's
 * Search*Id filters, and one for a single record, keyed on its CustomerId, TransportDestinationId
 * and CompanyId. Both methods read the full sets from the customer, transport destination and
 * company services on every call. Each entry becomes a SelectListItem whose Value is the entity id
 * as a string, and a localized "Web.Common.Choose" placeholder with an empty Value is inserted at
 * index 0. The model is changed in place, and nothing is returned or cached between calls.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Factories.Concrete
{
    public class FuelPriceCustomerModelFactory : IFuelPriceCustomerModelFactory
    {
        private readonly ICustomerService _customerService;
        private readonly ICompanyService _companyService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;

        public FuelPriceCustomerModelFactory(
            ILocalizationService localizationService,
            ICompanyService companyService,
            ITransportDestinationService transportDestinationService,
            IWorkContext workContext,
            ICustomerService customerService)
        {
            _workContext = workContext;
            _transportDestinationService = transportDestinationService;
            _companyService = companyService;
            _localizationService = localizationService;
            _customerService = customerService;
        }

        /// <summary>
        /// Assigns all three Available* lists, so any lists the model held before are replaced. Set
        /// the search ids before calling so the matching entries come out selected.
        /// </summary>
        public void PrepareFuelPriceFromCustomerListModel(FuelPriceFromCustomerListModel model)
        {
            var availableCustomers = _customerService.GetAllCustomers();

            // SearchCustomerId is nullable. When it is null, the lifted == is false for every
            // customer and no customer entry is selected. When it is 7, only the customer with Id
            // 7 is selected.
            model.AvailableCustomers = availableCustomers.Select(x =>
                new SelectListItem
                {
                    Selected = model.SearchCustomerId == x.Id,
                    Text = x.CustomerName,
                    Value = x.Id.ToString()
                }).ToList();

            // Inserting at 0 puts the placeholder first while the customers keep the order the
            // service returned. Its empty Value differs from every id string, so the form can tell
            // it apart from a real choice.
            model.AvailableCustomers.Insert(0, new SelectListItem
            {
                Selected = model.SearchCustomerId.HasValue, Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var transportDestinations = _transportDestinationService.GetAllTransportDestinations();

            // Only destinations flagged IsLoadingDestination are offered. A non-blank
            // CustomerLocationCode is put in front of the label: code "A1" with name "Depot" gives
            // "A1 - Depot". A null, empty or whitespace code gives just "Depot".
            model.AvailableTransportDestinations = transportDestinations.Where(a => a.IsLoadingDestination).Select(x =>
                new SelectListItem
                {
                    Selected = model.SearchTransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem
            {
                Selected = model.SearchTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var availableCompanies = _companyService.GetAllCompanies();

            model.AvailableCompanies = availableCompanies.Select(x =>
                new SelectListItem
                {
                    Selected = model.SearchCompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = model.SearchCompanyId.HasValue, Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Builds the same three lists for one record's form. The entries marked selected are those
        /// whose ids equal the model's CustomerId, TransportDestinationId and CompanyId.
        /// </summary>
        public void PrepareFuelPriceFromCustomerModel(FuelPriceFromCustomerModel model, Core.Domain.Fuel.FuelPriceFromCustomer fuelPriceFromCustomer)
        {
            var availableCustomers = _customerService.GetAllCustomers();

            model.AvailableCustomers = availableCustomers.Select(x =>
                new SelectListItem
                {
                    Selected = model.CustomerId == x.Id,
                    Text = x.CustomerName,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableCustomers.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });

            var transportDestinations = _transportDestinationService.GetAllTransportDestinations();

            // Uses the same loading-destination filter and "code - name" label as the list method,
            // so both screens offer the same destinations, labelled the same way.
            model.AvailableTransportDestinations = transportDestinations.Where(a => a.IsLoadingDestination).Select(x =>
                new SelectListItem
                {
                    Selected = model.TransportDestinationId == x.Id,
                    Text = $"{(!string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty)}{x.DestinationName}",
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableTransportDestinations.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });

            var availableCompanies = _companyService.GetAllCompanies();

            model.AvailableCompanies = availableCompanies.Select(x =>
                new SelectListItem
                {
                    Selected = model.CompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableCompanies.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
        }
    }
}
