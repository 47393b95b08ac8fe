/*
 * Rejects a customer clearance form unless company, customer, warehouse, clearance date and both
 * clearance period bounds are filled. Each rule carries its own localized message, so several can
 * be reported together.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.Customers
{
    public class CustomerClearanceModelValidator : BaseAppValidator<CustomerClearanceModel>
    {
        public CustomerClearanceModelValidator(ILocalizationService localizationService)
        {
            // NotEmpty fails on null, on blank strings and on the type's default value, so an id
            // of 0 or an unset date counts as missing. Each message text is looked up once, when
            // the validator is constructed, not on every validation.
            RuleFor(x => x.CompanyId).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.Company.Required"));

            RuleFor(x => x.CustomerId).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.Customer.Required"));

            RuleFor(x => x.WarehouseId).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.Warehouse.Required"));

            RuleFor(x => x.CustomerClearanceDate).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.ClearanceDate.Required"));

            RuleFor(x => x.ClearanceFromDate).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.ClearanceFromDate.Required"));

            RuleFor(x => x.ClearanceToDate).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.ClearanceToDate.Required"));
        }
    }
}
