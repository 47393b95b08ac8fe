/*
 * Applies the forward-only date range rule to the general report list filter. It uses its own
 * resource key for the message rather than the shared Web.Reports.Common key.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Validators.Reports
{
    public class ReportListValidator : BaseAppValidator<ReportListModel>
    {
        #region Ctor

        public ReportListValidator(ILocalizationService localizationService)
        {
            // Passes when either date is null; otherwise To must be strictly greater than From.
            RuleFor(x => x.SearchDateTo)
                .Must((model, searchDateTo) => {
                    if (searchDateTo == null || model.SearchDateFrom == null)
                    {
                        return true;
                    }

                    return searchDateTo > model.SearchDateFrom;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.List.Fields.SearchDateTo.GreaterThanFrom"));
        }

        #endregion
    }
}
