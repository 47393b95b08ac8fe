/*
 * Checks a fuel consumption rate form with FluentValidation, taking every error text from the
 * localization service. The rate is always required, while vehicle type and category are required
 * only when no vehicle id is set.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Validators.Fuel
{
    public class ConsumptionRateModelValidator : BaseAppValidator<FuelConsumptionRateModel>
    {
        public ConsumptionRateModelValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.ConsumptionRate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelConsumptionRate.Fields.ConsumptionRate.Required"));

            // The condition reads VehicleId on the same instance, so a rate tied to one vehicle
            // may leave type and category empty; NotEmpty also fails on a zero id.
            When(x => !x.VehicleId.HasValue, () => {
                RuleFor(x => x.VehicleTypeId)
                    .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.FuelConsumptionRate.Fields.VehicleTypeId.Required"));
                RuleFor(x => x.CategoryId)
                    .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.FuelConsumptionRate.Fields.CategoryId.Required"));
            });
        }
    }
}
