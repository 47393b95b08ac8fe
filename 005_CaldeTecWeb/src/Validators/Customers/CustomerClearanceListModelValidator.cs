/*
 * Checks the clearance list search filters. When a start date is set, the end date must be on or
 * after it, so equal start and end pass. With no start date, no range check runs.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.Customers
{
    public class CustomerClearanceListModelValidator : BaseAppValidator<CustomerClearanceListModel>
    {
        public CustomerClearanceListModelValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchClearanceDateTo).GreaterThanOrEqualTo(x => x.SearchClearanceDateFrom)
                .When(x => x.SearchClearanceDateFrom.HasValue)
                .WithMessage(localizationService.GetResource("Web.CustomerClearance.Fields.ClearanceDate.InvalidRange"));
        }
    }
}
