/*
 * Validates CompanyCategoryModel: it checks the name's length and the optional icon class's
 * length, and it requires at least one chosen user role id and one chosen transportation license
 * id.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Validators.Companies
{
    public class CompanyCategoryValidator : BaseAppValidator<CompanyCategoryModel>
    {
        public CompanyCategoryValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.CategoryName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCategories.Fields.CategoryName.Required"))
                .Length(3, 100)
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCategories.Fields.CategoryName.Length"));

            // There is no NotEmpty rule here, and FluentValidation's Length skips null values, so
            // a missing icon class passes while a present one must be 1–500 characters.
            RuleFor(x => x.CategoryIconClass)
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCategories.Fields.CategoryIconClass.Length"));

            RuleFor(x => x.UserRoleIds)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCatories.Fields.UserRoles.Required"))
                .Must((model, userRoleIds) => userRoleIds?.Length > 0 && userRoleIds[0] > 0)
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCatories.Fields.UserRoles.Required"));

            RuleFor(x => x.TransportationLicenseIds)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCatories.Fields.TransportationLicenses.Required"))
                .Must((model, transportationLicenseIds) => transportationLicenseIds?.Length > 0 && transportationLicenseIds[0] > 0)
                .WithMessage(localizationService.GetResource("Web.Companies.CompanyCatories.Fields.TransportationLicenses.Required"));
        }
    }
}
