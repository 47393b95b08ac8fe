using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Validators.Reports
{
    public class CustomerDestinationReportListValidator : BaseAppValidator<CustomerDestinationReportListModel>
    {
        #region Ctor

        public CustomerDestinationReportListValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchLoadingDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchLoadingDestinationId.Required"));

            // NotEmpty rejects null and a default value such as 0, and NotEqual then rejects an
            // unloading id equal to the loading id.
            RuleFor(x => x.SearchUnloadingDestinationId)
               .NotEmpty()
               .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchUnloadingDestinationId.Required"))
               .NotEqual(x => x.SearchLoadingDestinationId)
               .WithMessage(localizationService.GetResource("Web.Reports.Customers.Destinations.List.Fields.SearchUnloadingDestinationId.NotEqualLoding"));

            // Passing on a null bound lets a search be open on either side; with both dates
            // present, an equal or earlier end date fails.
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
