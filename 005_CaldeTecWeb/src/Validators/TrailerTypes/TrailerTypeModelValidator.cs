/*
 * Keeps trailer type names non-empty and unique. The uniqueness check loads every trailer type
 * from the service and scans the list in memory on each validation, skipping the record whose Id
 * matches the model, so saving an existing type without renaming it passes.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TrailerTypes;
using System.Linq;

namespace CaldeTec.Web.Validators.TrailerTypes
{
    public class TrailerTypeModelValidator : BaseAppValidator<TrailerTypeModel>
    {
        #region Ctor

        public TrailerTypeModelValidator(ILocalizationService localizationService, ITrailerTypeService trailerTypeService)
        {
            RuleFor(x => x.TrailerTypeName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TrailerTypes.Fields.TrailerTypeName.Required"))
                .Must((model, trailerTypeName) => {
                    // The comparison uses string ==, which is ordinal and case-sensitive, so
                    // "Flatbed" and "flatbed" count as different names; a match on any other Id
                    // fails.
                    return trailerTypeService.GetTrailerTypes(
                        )
                    .FirstOrDefault(x => x.Id != model.Id && x.TrailerTypeName == trailerTypeName) == null;
                })
                .WithMessage(localizationService.GetResource("Web.TrailerTypes.Fields.TrailerTypeName.Exists"));
        }

        #endregion
    }
}
