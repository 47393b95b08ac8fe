/*
 * Holds the customer report filter to one rule: when both search dates are supplied, the end date
 * must be strictly later than the start. A missing bound leaves the range open and passes.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Validators.Reports
{
    public class CustomerReportListValidator : BaseAppValidator<CustomerReportListModel>
    {
        #region Ctor

        public CustomerReportListValidator(ILocalizationService localizationService)
        {
            // Strict comparison means From = To fails; null on either side skips the comparison
            // entirely.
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
