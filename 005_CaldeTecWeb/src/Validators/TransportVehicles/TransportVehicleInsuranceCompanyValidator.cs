/*
 * Requires an insurance company name of 1 to 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleInsuranceCompanyValidator : BaseAppValidator<TransportVehicleInsuranceCompanyModel>
    {
        public TransportVehicleInsuranceCompanyValidator(ILocalizationService localizationService)
        {
            // Any text that passes NotEmpty already meets the 1-character minimum, so Length in
            // practice rejects only names over 250 characters, such as a 300-character paste.
            RuleFor(x => x.InsuranceCompanyName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Fields.InsuranceCompanyName.Required")).Length(1,250).WithMessage(localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Fields.InsuranceCompanyName.Length"));
        }
    }
}
