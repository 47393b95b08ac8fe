/*
 * Validates a bonus: a name that is not empty and at most 200 characters, and a
 * TransportDestinationId greater than zero.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Validators.Payments;

public class BonusModelValidator : BaseAppValidator<BonusModel>
{
    public BonusModelValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.Name)
            .NotEmpty()
            .WithMessage(localizationService.GetResource("Web.Bonus.Errors.BonusNamecannotBeNullOrEmpty"))
            .Length(1, 200)
            .WithMessage(
                localizationService.GetResource(
                    $"Web.Bonus.Errors.BonusNameLengthMustBeBetween"));
        // Zero and negative ids both fail this rule with the required-field message.
        RuleFor(x => x.TransportDestinationId).GreaterThan(0).WithMessage(localizationService.GetResource(
            "Web.Bonus.Fields.TransportDestinationId.Required"));
    }
}
