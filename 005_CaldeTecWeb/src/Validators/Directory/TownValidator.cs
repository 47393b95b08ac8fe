/*
 * Validates a town. The name must be 2 to 100 characters, and a non-blank code must not be used by
 * another town the service returns.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Directory;
using System.Linq;

namespace CaldeTec.Web.Validators.Directory
{
    public class TownValidator : BaseAppValidator<TownModel>
    {
        public TownValidator(ILocalizationService localizationService, ICityTownService cityTownService)
        {
            RuleFor(x => x.TownName).NotEmpty().WithMessage(localizationService.GetResource("Web.Countries.Cities.Towns.Fields.TownName.Required"))
                .Length(2, 100).WithMessage(localizationService.GetResource("Web.Countries.Cities.Towns.Fields.TownName.Length"));
            // Missing or whitespace-only codes are accepted without a lookup. Other codes are
            // compared by exact, case-sensitive match against towns fetched on every validation,
            // skipping the one with the model's Id, so saving an unchanged town passes. "AB" and
            // "ab" count as different codes.
            RuleFor(x => x.TownCode).Must((model, townCode) =>
            {
                if (string.IsNullOrWhiteSpace(townCode))
                    return true;

                var allTowns = cityTownService.GetAllTowns(null, null, 0, int.MaxValue);
                var existingTown = allTowns.FirstOrDefault(x => x.TownCode == townCode && x.Id != model.Id);
                
                return existingTown == null;
            }).WithMessage(localizationService.GetResource("Web.Countries.Cities.Towns.Fields.TownCode.Exists"));
        }
    }
}
