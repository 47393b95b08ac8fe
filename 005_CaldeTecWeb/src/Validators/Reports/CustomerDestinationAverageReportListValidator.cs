/*
 * Validates the filter for the customer destination average report before it is used. A loading
 * and an unloading destination are both required and must differ, and the optional date range must
 * run forward. Each message is looked up through the localization service once, when the
 * constructor runs, so the text is fixed for the life of the validator instance.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Validators.Reports
{
    public class CustomerDestinationAverageReportListValidator : BaseAppValidator<CustomerDestinationAverageReportListModel>
    {
        #region Ctor

        public CustomerDestinationAverageReportListValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchLoadingDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchLoadingDestinationId.Required"));

            // NotEqual compares against the model's own loading id, so choosing the same
            // destination for both ends is rejected with the second message.
            RuleFor(x => x.SearchUnloadingDestinationId)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchUnloadingDestinationId.Required"))
               .NotEqual(x => x.SearchLoadingDestinationId)
               .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchUnloadingDestinationId.NotEqualLoding"));

            // Either bound may be missing, which leaves the range open, and then the rule passes;
            // when both are set the check is strict, so From = To on the same instant fails.
            RuleFor(x => x.SearchDateTo)
                .Must((model, searchDateTo) => {
                    if (searchDateTo == null || model.SearchDateFrom == null)
                    {
                        return true;
                    }

                    return searchDateTo > model.SearchDateFrom;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.Common.Fields.SearchDateTo.GreaterThanFrom"));
        }

        #endregion
    }
}
