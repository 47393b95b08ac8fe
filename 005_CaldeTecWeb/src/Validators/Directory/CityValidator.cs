/*
 * Validates a city. The name must be 2 to 100 characters, and a non-blank code must not belong to
 * any other city the service returns.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Directory;
using System.Linq;

namespace CaldeTec.Web.Validators.Directory
{
    public class CityValidator : BaseAppValidator<CityModel>
    {
        public CityValidator(ILocalizationService localizationService, ICityTownService cityTownService)
        {
            RuleFor(x => x.CityName).NotEmpty().WithMessage(localizationService.GetResource("Web.Countries.Cities.Fields.CityName.Required"))
                .Length(2, 100).WithMessage(localizationService.GetResource("Web.Countries.Cities.Fields.CityName.Length"));
            // Blank codes skip the lookup. Otherwise the cities are fetched on every validation
            // and searched in memory with case-sensitive equality, ignoring the row with the
            // model's own Id. Editing city 7 while keeping its code passes, but fails if city 9
            // holds that code.
            RuleFor(x => x.CityCode).Must((model, cityCode) =>
            {
                if (string.IsNullOrWhiteSpace(cityCode))
                    return true;

                var allCities = cityTownService.GetAllCities(null, null, 0, int.MaxValue);
                var existingCity = allCities.FirstOrDefault(x => x.CityCode == cityCode && x.Id != model.Id);
                
                return existingCity == null;
            }).WithMessage(localizationService.GetResource("Web.Countries.Cities.Fields.CityCode.Exists"));
        }
    }
}
