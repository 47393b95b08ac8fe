/*
 * Validates a country form: the name must be non-blank and 2 to 100 characters long, and the ISO
 * code must be non-blank and exactly two characters. Each localized message is looked up once,
 * when the validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Directory;

namespace CaldeTec.Web.Validators.Directory
{
    public class CountryValidator : BaseAppValidator<CountryModel>
    {
        public CountryValidator(ILocalizationService localizationService)
        {
            //name
            RuleFor(x => x.CountryName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Countries.Fields.CountryName.Required"))
                .Length(2, 100)
                .WithMessage(localizationService.GetResource("Web.Countries.Fields.CountryName.Length"));

            // Length(2) means exactly two characters, so "U" and "USA" both fail, while a null
            // code fails only NotEmpty because the length check lets null through.
            RuleFor(x => x.TwoLetterIsoCode)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Countries.Fields.TwoLetterIsoCode.Required"))
                .Length(2)
                .WithMessage(localizationService.GetResource("Web.Countries.Fields.TwoLetterIsoCode.Length"));
        }
    }
}
