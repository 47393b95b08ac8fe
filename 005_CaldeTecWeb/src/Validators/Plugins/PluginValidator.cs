/*
 * Requires a plugin's FriendlyName to be present; null, empty or whitespace-only text fails with
 * the localized required-field message.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Plugins;

namespace CaldeTec.Web.Validators.Plugins;

public class PluginValidator : BaseAppValidator<PluginModel>
{
    public PluginValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.FriendlyName).NotEmpty()
            .WithMessage(localizationService.GetResource("Web.Configuration.Plugins.Fields.FriendlyName.Required"));
    }
}
