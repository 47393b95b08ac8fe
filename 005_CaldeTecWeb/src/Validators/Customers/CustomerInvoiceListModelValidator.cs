/*
 * Checks the invoice list search filters. With a start date set, the end date must be strictly
 * later, so equal start and end dates fail, unlike the inclusive check on the clearance list.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.Customers
{
    public class CustomerInvoiceListModelValidator : BaseAppValidator<CustomerInvoiceListModel>
    {
        public CustomerInvoiceListModelValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchInvoiceDateTo).GreaterThan(x => x.SearchInvoiceDateFrom)
                .When(x => x.SearchInvoiceDateFrom.HasValue)
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Invoice.Fields.InvoiceDateRange.InvalidRange"));
        }
    }
}
