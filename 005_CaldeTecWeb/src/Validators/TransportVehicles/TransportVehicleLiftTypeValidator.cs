/*
 * Requires a lift type name of 1 to 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleLiftTypeValidator : BaseAppValidator<TransportVehicleLiftTypeModel>
    {
        public TransportVehicleLiftTypeValidator(ILocalizationService localizationService)
        {
            // Blank input gets the Required message from NotEmpty. A 251-character name passes
            // NotEmpty and gets the Length message instead.
            RuleFor(x => x.LiftType).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleLiftType.Fields.LiftType.Required")).Length(1, 250).WithMessage(localizationService.GetResource("Web.TransportVehicleLiftType.Fields.LiftType.Length"));

        }
    }
}
