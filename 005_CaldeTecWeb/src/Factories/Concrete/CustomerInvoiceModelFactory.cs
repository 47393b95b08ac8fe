/*
 * Fills the accounting software status dropdowns for the customer invoice screens from the
 * statuses that the customer service returns. Each status's StatusDescription is used as a
 * localization resource key for its label. The status whose Id equals the model's value is marked
 * selected. The list model gets an "All" entry with an empty value at the top, but the
 * single-invoice model gets no placeholder.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Customers;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CustomerInvoiceModelFactory : ICustomerInvoiceModelFactory
    {
        private readonly ICustomerService _customerService;
        private readonly ILocalizationService _localizationService;

        public CustomerInvoiceModelFactory(ICustomerService customerService, ILocalizationService localizationService)
        {
            _customerService = customerService;
            _localizationService = localizationService;
        }

        public void PrepareCustomerInvoiceListModel(CustomerInvoiceListModel model)
        {
            // If the service returns no statuses, the list holds only the "All" entry.
            var _availableStatuses = _customerService.GetAccountingSoftwareStatuses();
            model.AvailableAccountingSoftwareStatuses = _availableStatuses
                .Select(x => new SelectListItem()
                {
                    Selected = model.SearchAccountingSoftwareStatusId == x.Id,
                    Text = _localizationService.GetResource(x.StatusDescription),
                    Value = x.Id.ToString()
                }).ToList();
            model.AvailableAccountingSoftwareStatuses.Insert(0, new SelectListItem()
            {
                Selected = !model.SearchAccountingSoftwareStatusId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// There is no placeholder here, so a null or unmatched AccountingSoftwareStatusId leaves
        /// no item marked selected.
        /// </summary>
        public void PrepareCustomerInvoiceModel(CustomerInvoiceModel model)
        {
            var _availableStatuses = _customerService.GetAccountingSoftwareStatuses();
            model.AvailableAccountingSoftwareStatuses = _availableStatuses
                .Select(x => new SelectListItem()
                {
                    Selected = model.AccountingSoftwareStatusId == x.Id,
                    Text = _localizationService.GetResource(x.StatusDescription),
                    Value = x.Id.ToString()
                }).ToList();
        }
    }
}
