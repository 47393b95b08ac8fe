/*
 * Checks a material entry. Group and description are required, while the number and weight are
 * optional but limited when given. A unit of measure is required only when a weight is set, so the
 * weight and unit rules depend on each other.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Validators.Materials
{
    public class MaterialValidator : BaseAppValidator<MaterialModel>
    {
        public MaterialValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.MaterialGroupId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialGroupId.Required"));

            RuleFor(x => x.MaterialDescription)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialDescription.Required"))
                .Length(1, 250)
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialDescription.Length"));

            // Null passes because Length skips null values, but an empty string has length 0 and
            // fails the minimum of 1.
            RuleFor(x => x.MaterialNumber)
                .Length(1, 20)
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialNumber.Length"));

            // For a null weight the comparison is skipped, so only a given weight must be above
            // zero.
            RuleFor(x => x.MaterialWeight)
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialWeight.GreaterThanZero"));

            // The unit rule reads the whole material. With no weight it always passes; with a
            // weight of 2.5 and no unit it fails.
            RuleFor(x => x.UnitOfMeasureId)
                .Must((material, unitOfMeasureId) =>
                {
                    if (!material.MaterialWeight.HasValue)
                        return true;
                    return unitOfMeasureId.HasValue;
                })
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.UnitOfMeasureId.Required"));
        }
    }
}
