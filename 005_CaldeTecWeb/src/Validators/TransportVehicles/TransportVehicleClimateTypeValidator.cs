/*
 * Requires a climate type name of 1 to 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleClimateTypeValidator : BaseAppValidator<TransportVehicleClimateTypeModel>
    {
        public TransportVehicleClimateTypeValidator(ILocalizationService localizationService)
        {
            // The length bounds are inclusive. Empty or whitespace-only text is reported by
            // NotEmpty, and a 251-character name fails only the Length check.
            RuleFor(x => x.ClimateType).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleClimateType.Fields.ClimateType.Required")).Length(1, 250).WithMessage(localizationService.GetResource("Web.TransportVehicleClimateType.Fields.ClimateType.Length"));
        }
    }
}
