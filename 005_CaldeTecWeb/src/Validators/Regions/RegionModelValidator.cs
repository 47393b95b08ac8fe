/*
 * Validates a region's name, coordinates, address, and its country, city and town ids. Each text
 * field must be present and within its own length cap; each id only has to be non-empty.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Regions;

namespace CaldeTec.Web.Validators.Regions;

public class RegionModelValidator : BaseAppValidator<RegionModel>
{
    public RegionModelValidator(ILocalizationService localizationService)
    {
        RuleFor(x => x.Name).NotEmpty().WithMessage(localizationService.GetResource("web.regions.fields.name.required")).Length(1, 250).WithMessage(localizationService.GetResource("web.regions.fields.name.length"));
        // Latitude and Longitude are handled as strings here and are checked for presence and
        // length only, with a 50-character cap on latitude and 250 on longitude.
        RuleFor(x => x.Latitude).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.Latitude.Required")).Length(1, 50).WithMessage(localizationService.GetResource("Web.Regions.Fields.Latitude.Length"));
        RuleFor(x => x.Longitude).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.Longitude.Required")).Length(1, 250).WithMessage(localizationService.GetResource("Web.Regions.Fields.Longitude.Length"));
        RuleFor(x => x.Address).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.Address.Required")).Length(1, 500).WithMessage(localizationService.GetResource("Web.Regions.Fields.Address.Length"));
        // For an integer id, NotEmpty rejects 0, its default value; for a nullable id, it rejects
        // null.
        RuleFor(x => x.CountryId).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.CountryId.Required"));
        RuleFor(x => x.CityId).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.CityId.Required"));
        RuleFor(x => x.TownId).NotEmpty().WithMessage(localizationService.GetResource("Web.Regions.Fields.TownId.Required"));
    }
}
