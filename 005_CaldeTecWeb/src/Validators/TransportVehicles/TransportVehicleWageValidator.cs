/*
 * Validates a wage entry tied either to one vehicle or to a region, vehicle type and vehicle
 * category; the When conditions decide which identifiers are demanded.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleWageValidator : BaseAppValidator<TransportVehicleWageModel>
    {
        public TransportVehicleWageValidator(ILocalizationService localizationService)
        {
            // The vehicle id is demanded only when region, type and category are all unset; with
            // all four missing, this rule and the three below each report an error.
            RuleFor(x => x.TransportVehicleId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.TransportVehicleId.Required"))
                .When(x => (!x.RegionId.HasValue && !x.TransportVehicleTypeId.HasValue && !x.TransportVehicleCategoryId.HasValue));

            // Region, type and category are each required once no vehicle id is given, so setting
            // only RegionId still leaves type and category errors.
            RuleFor(x => x.RegionId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.RegionId.Required"))
                .When(x => !x.TransportVehicleId.HasValue);

            RuleFor(x => x.TransportVehicleTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.TransportVehicleTypeId.Required"))
                .When(x => !x.TransportVehicleId.HasValue);

            RuleFor(x => x.TransportVehicleCategoryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.TransportVehicleCategoryId.Required"))
                .When(x => !x.TransportVehicleId.HasValue);

            RuleFor(x => x.EffectiveDate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.EffectiveDate.Required"));

            // A wage of 0 fails both checks and a negative one fails GreaterThan, so only positive
            // amounts pass.
            RuleFor(x => x.Wage)
                .NotEmpty()
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.TransportVehicleWage.Fields.Wage.Required"));
        }
    }
}
