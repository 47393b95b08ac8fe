/*
 * Validates a bonus detail: a name of 1 to 200 characters, an optional upper limit above zero, and
 * every entry in BonusAmounts through BonusAmountModelValidator, whose failures are reported
 * against that entry.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Validators.Payments;

public class BonusDetailModelValidator : BaseAppValidator<BonusDetailModel>
{
    public BonusDetailModelValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.BonusName)
            .NotEmpty()
            .WithMessage(localizationService.GetResource("Web.Bonus.Errors.BonusNamecannotBeNullOrEmpty"))
            .Length(1, 200)
            .WithMessage(
                localizationService.GetResource(
                    $"Web.Bonus.Errors.BonusNameLengthMustBeBetween"));

        // Unlike the portion bounds, zero is refused here, but a null limit is skipped entirely.
        RuleFor(x => x.UpperBoundLimit).GreaterThan(0).When(x => x.UpperBoundLimit != null)
            .WithMessage(localizationService.GetResource(
                "Web.BonusAmount.Operations.Errors.InvalidPortionUpperBound.PortionUpperBoundMustBeNumericAndGreaterThanZeroIfIsExist"));

        RuleForEach(x => x.BonusAmounts).SetValidator(new BonusAmountModelValidator(localizationService));
    }
}
