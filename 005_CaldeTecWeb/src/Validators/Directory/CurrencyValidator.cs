/*
 * Validates a currency form. The name and code are required and have length limits, the rate must
 * be positive, and custom formatting is capped at 50 characters. A display locale is optional, but
 * if one is given, CultureInfo must accept it.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Directory;
using System.Globalization;

namespace CaldeTec.Web.Validators.Directory
{
    public class CurrencyValidator : BaseAppValidator<CurrencyItemModel>
    {
        public CurrencyValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.Name.Required"))
                .Length(1, 50)
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.Name.Length"));

            RuleFor(x => x.CurrencyCode)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.CurrencyCode.Required"))
                .Length(1, 5)
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.CurrencyCode.Length"));

            // Zero and negative rates such as 0 or -1.5 fail.
            RuleFor(x => x.Rate)
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.Rate.GreaterThanZero"));

            // Length(0, 50) only caps the size, so null or empty formatting passes.
            RuleFor(x => x.CustomFormatting)
                .Length(0, 50)
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.CustomFormatting.Length"));

            RuleFor(x => x.DisplayLocale)
                .Must(x =>
                {
                    // Constructing CultureInfo throws for a name it does not recognize, and the
                    // catch turns that into a false result instead of an escaping exception.
                    try
                    {
                        // A null or empty locale counts as valid and skips the culture lookup
                        // entirely.
                        if (string.IsNullOrEmpty(x))
                        {
                            return true;
                        }
                        // The created culture is only a probe: succeeding here is what proves the
                        // name valid.
                        var info = new CultureInfo(x);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                })
                .WithMessage(localizationService.GetResource("Web.Currencies.Fields.DisplayLocale.Invalid"));
        }
    }
}
