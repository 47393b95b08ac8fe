/*
 * Derives directly from FluentValidation's AbstractValidator rather than BaseAppValidator and
 * defines no rules, so every GeneralCommonSettingsModel passes validation.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Settings;

namespace CaldeTec.Web.Validators.Settings
{
    public class GeneralCommonSettingsValidator : AbstractValidator<GeneralCommonSettingsModel>
    {
        #region Ctor

        public GeneralCommonSettingsValidator(ILocalizationService localizationService)
        {
        }

        #endregion
    }
}
