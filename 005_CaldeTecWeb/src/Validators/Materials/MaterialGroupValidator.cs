/*
 * Validates a material group model with FluentValidation, using localized messages fetched once in
 * the constructor: the description is required and limited to 1–250 characters, and the code to
 * 1–20.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Validators.Materials
{
    public class MaterialGroupValidator : BaseAppValidator<MaterialGroupModel>
    {
        #region Ctor

        public MaterialGroupValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.MaterialGroupDescription)
                .NotEmpty().WithMessage(localizationService.GetResource("Web.MaterialGroups.Fields.MaterialGroupDescription.Required"))
                .Length(1, 250).WithMessage(localizationService.GetResource("Web.MaterialGroups.Fields.MaterialGroupDescription.Length"));
            // There is no NotEmpty here, so a null code passes, because FluentValidation's Length
            // check skips null; an empty string still fails, since 0 is below the minimum of 1.
            RuleFor(x => x.MaterialGroupCode)
                .Length(1, 20).WithMessage(localizationService.GetResource("Web.MaterialGroups.Fields.MaterialGroupCode.Length"));
        }
        #endregion
    }
}
