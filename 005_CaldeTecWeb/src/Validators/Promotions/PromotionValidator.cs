/*
 * Validates a promotion against the known promotion types, an end date after its start date, and a
 * positive amount. The set of valid type ids is read from the promotion type service once, in the
 * constructor, so a type added later is accepted only by validators built after it.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Promotions;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Promotions;

namespace CaldeTec.Web.Validators.Promotions;

public class PromotionValidator : BaseAppValidator<PromotionModel>
{
    /// <summary>
    /// Filled once in the constructor and read by the PromotionTypeId rule on every validation.
    /// </summary>
    private IList<int> _promotionTypeIdList;

    public PromotionValidator(ILocalizationService localizationService,
        IPromotionTypeService promotionTypeService)
    {
        _promotionTypeIdList =
            promotionTypeService.GetAllPromotionTypes().Select(x => x.Id)
                .ToList();

        // A pure membership check: an id of 0, or any id not in the list, fails.
        RuleFor(x => x.PromotionTypeId)
            .Must((model, promotionTypeId) => _promotionTypeIdList.Contains(promotionTypeId))
            .WithMessage(localizationService.GetResource(
                "Web.PromotionType.Error.PromotionTypeCannotBeNullOrEmpty."));


        RuleFor(x => x.ValidityToDate).Must((model, validityToDate) =>
        {
            // A missing end date fails, and so does one equal to the start: from and to on the
            // same instant is rejected, so the end must be strictly later.
            if (!validityToDate.HasValue || validityToDate.Value <= model.ValidityFromDate)
            {
                return false;
            }

            return true;
        }).WithMessage(localizationService.GetResource(
            "Web.Promotion.Errors.ValidityToDate.CannotBeNullOrOlderThanTodayAndValidityEndDate"));

        // NotEmpty rejects a zero amount. The second check requires the value's text to parse
        // as a decimal greater than zero, so negative amounts are refused as well.
        RuleFor(x => x.PromotionAmount).NotEmpty()
            .WithMessage(localizationService.GetResource("Web.Promotion.Errors.PromotionAmountRequired")).Must(
                (model, promotionAmount) =>
                {
                    decimal parsedAmount;
                    var canParse = decimal.TryParse(promotionAmount.ToString(), out parsedAmount);
                    return canParse && parsedAmount > 0;
                }).WithMessage(localizationService.GetResource(
                "Web.Promotions.Errors.PromotionAmountCannotBeLowerThanOrEqualToZero"));
    }
}
