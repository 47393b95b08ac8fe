/*
 * Requires a promotion type to have a name; NotEmpty rejects null, empty and whitespace-only
 * names, and no upper length limit is enforced here.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Promotions;

namespace CaldeTec.Web.Validators.Promotions;

public class PromotionTypeValidator : BaseAppValidator<PromotionTypeModel>
{
    public PromotionTypeValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.Name).NotEmpty().WithMessage(localizationService.GetResource("Web.PromotionType.Error.PromotionTypeNotNullOrEmpty"));
    }
}
