/*
 * Checks a language definition. The name needs 3 to 100 characters, the culture name must be
 * accepted by the runtime, the SEO code must be exactly two characters, and the flag file name is
 * optional but limited to 20.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Localization;

namespace CaldeTec.Web.Validators.Localization
{
    public class LanguageValidator : BaseAppValidator<LanguageItemModel>
    {
        public LanguageValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.Name.Required"))
                .Length(3, 100)
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.Name.Length"));

            RuleFor(x => x.LanguageCulture)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.LanguageCulture.Required"))
                .Must(x => 
                {
                    try
                    {
                        new System.Globalization.CultureInfo(x);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                })
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.LanguageCulture.Invalid"));

            // Length(2) requires exactly two characters: "en" passes, while "eng" fails.
            RuleFor(x => x.UniqueSeoCode)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.UniqueSeoCode.Required"))
                .Length(2)
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.UniqueSeoCode.Length"));

            // A minimum of 0 and Length skipping null let an empty or missing file name pass. Only
            // names over 20 characters fail.
            RuleFor(x => x.FlagImageFileName)
                .Length(0, 20)
                .WithMessage(localizationService.GetResource("Web.Languages.Fields.FlagImageFileName.Length"));
        }
    }
}
