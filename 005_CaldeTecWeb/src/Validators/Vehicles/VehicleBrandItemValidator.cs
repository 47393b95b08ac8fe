/*
 * A single required-field rule on the brand name, with its message resolved once when the
 * validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Vehicles;

namespace CaldeTec.Web.Validators.Vehicles
{
    /// <summary>
    /// Validates a vehicle brand: the brand name is required.
    /// </summary>
    public class VehicleBrandItemValidator : BaseAppValidator<VehicleBrandItemModel>
    {
        public VehicleBrandItemValidator(ILocalizationService localizationService)
        {
            // NotEmpty also rejects a name made only of whitespace, not just a null or empty
            // string.
            RuleFor(x => x.BrandName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Vehicles.Brands.Fields.BrandName.Required"));
        }
    }
}
