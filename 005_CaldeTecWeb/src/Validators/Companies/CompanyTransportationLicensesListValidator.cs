/*
 * Checks the date-range filters of CompanyTransportationLicensesListModel: when a From date is
 * given, the matching To date must also be given and must be later.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Validators.Companies
{
    public class CompanyTransportationLicensesListValidator : BaseAppValidator<CompanyTransportationLicensesListModel>
    {
        public CompanyTransportationLicensesListValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchUploadedDateTo)
                .Must((model, uploadedDateTo) => !model.SearchUploadedDateFrom.HasValue || (uploadedDateTo.HasValue && uploadedDateTo.Value > model.SearchUploadedDateFrom.Value))
                .WithMessage(localizationService.GetResource("Web.Companies.TransportationLicenses.List.SearchUploadedDateTo.GreaterThanFrom"));

            RuleFor(x => x.SearchApprovedDateTo)
                .Must((model, approvedDateTo) => !model.SearchApprovedDateFrom.HasValue || (approvedDateTo.HasValue && approvedDateTo.Value > model.SearchApprovedDateFrom.Value))
                .WithMessage(localizationService.GetResource("Web.Companies.TransportationLicenses.List.SearchApprovedDateTo.GreaterThanFrom"));
        }
    }
}
