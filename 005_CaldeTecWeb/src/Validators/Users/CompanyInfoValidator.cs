/*
 * Each field has its own chain of checks, and each check has its own localized message, read once
 * when the validator is built. Required fields pair NotEmpty with a length bound, while optional
 * ones carry only the length bound.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Validators.Users
{
    /// <summary>
    /// Validates the company details a user edits for the own company, with the same rules as
    /// the company form (CompanyValidator).
    /// </summary>
    public class CompanyInfoValidator : BaseAppValidator<CompanyInfoModel>
    {
        public CompanyInfoValidator(ILocalizationService localizationService)
        {
            // Length bounds are inclusive character counts: a two-letter name fails with the
            // length message, and a three-letter one passes.
            RuleFor(x => x.CompanyName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Required"))
                .Length(3, 500)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CompanyName.Length"));

            RuleFor(x => x.CompanyPhone)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Required"))
                .Length(7, 50)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Phone.Length"));

            // Optional: a null fax skips the length check, but any value that is given must be 7
            // to 50 characters long, so a six-digit number fails.
            RuleFor(x => x.CompanyFax)
              .Length(7, 50)
              .WithMessage(localizationService.GetResource("Web.Companies.Fields.Fax.Length"));

            RuleFor(x => x.CompanyAddress)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Address.Required"))
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.Address.Length"));

            // As with the fax, only the length is checked here, so a four-character postal code
            // fails while a missing one passes.
            RuleFor(x => x.CompanyPostalCode)
                .Length(5, 50)
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.PostalCode.Length"));

            // Length(10) requires exactly ten characters, so nine or eleven fail with the length
            // message.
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

            // NotEmpty rejects null and the type's default value, so a numeric id of 0 counts as
            // no country chosen; the city and town rules below work the same way.
            RuleFor(x => x.CompanyCountryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CountryId.Required"));

            RuleFor(x => x.CompanyCityId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.CityId.Required"));

            RuleFor(x => x.CompanyTownId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Companies.Fields.TownId.Required"));
        }
    }
}
