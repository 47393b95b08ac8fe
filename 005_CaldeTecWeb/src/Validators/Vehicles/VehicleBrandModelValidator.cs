using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Vehicles;

namespace CaldeTec.Web.Validators.Vehicles
{
    /// <summary>
    /// Validates a model of a vehicle brand: the model name is required.
    /// </summary>
    public class VehicleBrandModelValidator : BaseAppValidator<VehicleBrandModelModel>
    {
        public VehicleBrandModelValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.ModelName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Vehicles.Brands.Models.Fields.ModelName.Required"));
        }
    }
}
