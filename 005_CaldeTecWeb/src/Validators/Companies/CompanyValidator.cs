/*
 * Validates CompanyModel with FluentValidation. The name, phone, address, tax number, tax office
 * and all three location ids are required, and the text fields must stay within length ranges. Fax
 * and PostalCode have only length rules, which FluentValidation skips for null values, so both
 * fields are optional. Every message text is looked up by resource key through the localization
 * service when the validator is constructed.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Validators.Companies
{
    public class CompanyValidator : BaseAppValidator<CompanyModel>
    {
        public CompanyValidator(ILocalizationService localizationService)
        {
            // The name must be non-empty and 3–500 characters long; for example, "AB" passes
            // NotEmpty but fails Length.
            RuleFor(x => x.CompanyName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Required"))
                .Length(3, 500)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Length"));

            // Phone uses the same 7–50 range as Fax but is also required.
            RuleFor(x => x.Phone)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Required"))
                .Length(7, 50)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Length"));

            // Any value that is not null, including an empty string, must be 7–50 characters long.
            RuleFor(x => x.Fax)
              .Length(7, 50)
              .WithMessage(localizationService.GetResource("Web.Companies.Fields.Fax.Length"));

            RuleFor(x => x.Address)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Address.Required"))
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Address.Length"));

            RuleFor(x => x.PostalCode)
                .Length(5, 50)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.PostalCode.Length"));

            // Length(10) means exactly ten characters, so a 9- or 11-character value fails.
            RuleFor(x => x.TaxNumber)
              .NotEmpty()
              .WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxNumber.Required"))
              .Length(10)
              .WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxNumber.Length"));

            RuleFor(x => x.TaxOffice)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxOffice.Required"))
                .Length(3, 250)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.TaxOffice.Length"));

            // The location ids are nullable ints, so NotEmpty rejects a selection left unset that
            // binds as null.
            RuleFor(x => x.CountryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CountryId.Required"));

            RuleFor(x => x.CityId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CityId.Required"));

            RuleFor(x => x.TownId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.TownId.Required"));
        }
    }
}
