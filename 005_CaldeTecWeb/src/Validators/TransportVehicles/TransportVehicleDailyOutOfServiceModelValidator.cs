/*
 * Validates a daily out-of-service entry for a transport vehicle: the vehicle, the non-working
 * date and the status must each be present, and each failure carries its own localized message.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleDailyOutOfServiceModelValidator : BaseAppValidator<TransportVehicleDailyOutOfServiceModel>
    {
        public TransportVehicleDailyOutOfServiceModelValidator(ILocalizationService localizationService)
        {
            // NotEmpty rejects null and a type's default value, so an id of 0 or an unset DateTime
            // fails the rule.
            RuleFor(x => x.TransportVehicleId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicle.Required"));
            RuleFor(x => x.NonWorkingDate).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.DailyOutOfService.Fields.NonWorkingDate.Required"));
            RuleFor(x => x.TransportVehicleStatusId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleStatus.Required"));
        }
    }
}
