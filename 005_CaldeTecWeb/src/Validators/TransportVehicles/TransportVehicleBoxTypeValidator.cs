/*
 * Requires a box type entry to name its vehicle type and to give a box type text of 3 to 250
 * characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleBoxTypeValidator : BaseAppValidator<TransportVehicleBoxTypeModel>
    {
        public TransportVehicleBoxTypeValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportVehicleTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicle.BoxTypes.Fields.TransportVehicleTypeId.Required"));
            // Length is inclusive and skips null, so a missing value is reported only by NotEmpty.
            // "ab" passes NotEmpty but fails Length and gets the length message.
            RuleFor(x => x.BoxType).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicle.BoxTypes.Fields.BoxType.Required")).Length(3, 250).WithMessage(localizationService.GetResource("Web.TransportVehicle.BoxTypes.Fields.BoxType.Length"));
        }
    }
}
