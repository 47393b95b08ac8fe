/*
 * Validates the customer loading report filter, where each of three flags on the model (city,
 * loading, unloading) makes its own fields required. The flags are checked independently, so any
 * combination can be on, and each one enforces only its own fields. The date range rule is the
 * same forward-only check as in the other report validators.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Validators.Reports
{
    public class CustomerLoadingReportListValidator : BaseAppValidator<CustomerLoadingReportListModel>
    {
        #region Ctor

        public CustomerLoadingReportListValidator(ILocalizationService localizationService)
        {
            // With IsSearchingByCity false, the lambda returns true and any country value, null
            // included, passes; with it true, only a non-null id passes.
            RuleFor(x => x.SearchCountryId)
                .Must((model, countryId) => {
                    return model.IsSearchingByCity ? countryId != null : true;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Loading.Fields.SearchCountryId.Required"));

            // This is tied to the same city flag as the country rule, so a city search needs both
            // a country and a city id.
            RuleFor(x => x.SearchCityId)
                .Must((model, cityId) => {
                    return model.IsSearchingByCity ? cityId != null : true;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Loading.Fields.SearchCityId.Required"));
            
            // Only a null id is rejected here, unlike NotEmpty, so a value of 0 with
            // IsSearchingByLoading set still passes.
            RuleFor(x => x.SearchLoadingDestinationId)
                .Must((model, loadingId) => {
                    return model.IsSearchingByLoading ? loadingId != null : true;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Loading.Fields.SearchLoadingDestinationId.Required"));
            
            // The unloading id is required only when IsSearchingByUnloading is set and is
            // otherwise ignored.
            RuleFor(x => x.SearchUnloadingDestinationId)
                .Must((model, unloadingId) => {
                    return model.IsSearchingByUnloading ? unloadingId != null : true;
                })
                .WithMessage(localizationService.GetResource("Web.Reports.Customers.Loading.Fields.SearchUnloadingDestinationId.Required"));

            // Passes if either date is null; for example, From = 10:00 and To = 09:00 fails, and
            // To = 11:00 passes.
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
