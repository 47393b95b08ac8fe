/*
 * Rejects a CompanyTransportationLicenseModel whose DocumentId is null, so a license record
 * validated here must carry a document id.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Validators.Companies
{
    public class CompanyTransportationLicenseValidator : BaseAppValidator<CompanyTransportationLicenseModel>
    {
        public CompanyTransportationLicenseValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.DocumentId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.TransportationLicences.Fields.DocumentId.Required"));
        }
    }
}
