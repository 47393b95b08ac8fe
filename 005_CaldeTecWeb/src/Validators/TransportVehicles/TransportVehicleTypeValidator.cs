/*
 * Validates a transport vehicle type: it needs a description of 3 to 250 characters and positive
 * volume and weight capacities, and each rule reports its own localized message.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;
namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleTypeValidator : BaseAppValidator<TransportVehicleTypeModel>
    {
        public TransportVehicleTypeValidator(ILocalizationService localizationService)
        {
            // Length ignores null, so NotEmpty is the rule that catches a missing description. A
            // two-character value such as "AB" passes NotEmpty and fails only Length.
            RuleFor(x => x.VehicleTypeDescription).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription.Required"))
                .Length(3, 250).WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription.Length"));

            // A capacity of 0 counts as empty and gets the Required message. A negative value such
            // as -2 passes NotEmpty and fails GreaterThan(0M) instead.
            RuleFor(x => x.CapacityVolumeM3).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.CapacityVolumeM3.Required"))
                .GreaterThan(0M).WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.CapacityVolumeM3.GreaterThanZero"));

            // Weight in tons follows the same pattern: zero fails as missing, and negatives fail
            // the greater-than-zero check.
            RuleFor(x => x.CapacityWeightTon).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.CapacityWeightTon.Required"))
                .GreaterThan(0M).WithMessage(localizationService.GetResource("Web.TransportVehicles.Types.Fields.CapacityWeightTon.GreaterThanZero"));
        }
    }
}
