/*
 * Checks a localized text resource entry. The name must be present and 3 to 200 characters long,
 * and the value must be present.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Localization;

namespace CaldeTec.Web.Validators.Localization
{
    public class LanguageResourceValidator : BaseAppValidator<LanguageResourceModel>
    {
        public LanguageResourceValidator(ILocalizationService localizationService)
        {
            // Length is inclusive and ignores null, so a null name reports only the required
            // message. A two-character name such as "ab" fails with the length message.
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Languages.Resources.Fields.Name.Required"))
                .Length(3, 200)
                .WithMessage(localizationService.GetResource("Web.Languages.Resources.Fields.Name.Length"));

            RuleFor(x => x.Value)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Languages.Resources.Fields.Value.Required"));
        }
    }
}
