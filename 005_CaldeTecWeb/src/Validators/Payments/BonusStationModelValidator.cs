/*
 * Validates a bonus station: a name of 1 to 200 characters, a CustomerId above zero, and clearance
 * and settlement portion amounts that are both strictly positive. The name rules and messages
 * match those of BonusModelValidator, so both models report the same errors for the same bad name.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Validators.Payments;

public class BonusStationModelValidator : BaseAppValidator<BonusStationModel>
{
    public BonusStationModelValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.Name)
            .NotEmpty()
            .WithMessage(localizationService.GetResource("Web.Bonus.Errors.BonusNamecannotBeNullOrEmpty"))
            .Length(1, 200)
            .WithMessage(localizationService.GetResource(
                $"Web.Bonus.Errors.BonusNameLengthMustBeBetween"));
        RuleFor(x => x.CustomerId).GreaterThan(0).WithMessage(localizationService.GetResource(
            "Web.Bonus.Fields.CustomerId.Required"));

        // An amount of exactly 0 fails, while 0.01 passes.
        RuleFor(x => x.PortionAmountClearance).GreaterThan(decimal.Zero).WithMessage(localizationService.GetResource(
            "Web.Bonus.Fields.PortionAmountClearance.Required"));
        RuleFor(x => x.PortionAmountSettlement).GreaterThan(decimal.Zero).WithMessage(localizationService.GetResource(
            "Web.Bonus.Fields.PortionAmountSettlement.Required"));
    }
}
