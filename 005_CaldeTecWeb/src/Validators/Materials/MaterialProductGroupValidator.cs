/*
 * Checks a material product group entry. It needs a material group id and a product group name of
 * at most 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Validators.Materials
{
    public class MaterialProductGroupValidator : BaseAppValidator<MaterialProductGroupModel>
    {
        public MaterialProductGroupValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.MaterialGroupId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Materials.Fields.MaterialGroupId.Required"));

            // An empty name is already caught by NotEmpty, so the length check in practice
            // enforces only the 250-character maximum.
            RuleFor(x => x.ProductGroupName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.MaterialProductGroups.Fields.ProductGroupName.Required"))
                .Length(1, 250)
                .WithMessage(localizationService.GetResource("Web.MaterialProductGroups.Fields.ProductGroupName.Length"));
        }
    }
}
