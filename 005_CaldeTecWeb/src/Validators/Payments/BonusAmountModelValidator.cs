/*
 * Validates one bonus amount portion. The optional lower and upper bounds must be zero or more
 * when present, and the portion amount must be positive. Each message text is looked up once, when
 * the validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Validators.Payments;

public class BonusAmountModelValidator : BaseAppValidator<BonusAmountModel>
{
    public BonusAmountModelValidator(ILocalizationService localizationService)
    {
        // A null bound is skipped by the When condition rather than rejected, so a portion may
        // leave either bound open.
        RuleFor(x => x.PortionLowerBound).GreaterThanOrEqualTo(0).When(x => x.PortionLowerBound != null)
            .WithMessage(localizationService.GetResource(
                "Web.BonusAmount.Operations.Errors.InvalidBounds.BoundMustBeIntegerAndGreaterThanZero"));

        RuleFor(x => x.PortionUpperBound).GreaterThanOrEqualTo(0).When(x => x.PortionUpperBound != null)
            .WithMessage(localizationService.GetResource(
                "Web.BonusAmount.Operations.Errors.InvalidBounds.BoundMustBeIntegerAndGreaterThanZero"));

        RuleFor(x => x.PortionAmount).GreaterThan(decimal.Zero).WithMessage(localizationService.GetResource(
            "Web.BonusAmount.Operations.Errors.PortionAmountValueCannotBeNullOrZero"));
    }
}
