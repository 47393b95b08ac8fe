/*
 * Requires the ownership status model's vehicle ownership type to be 1 to 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class VehicleOwnershipStatusValidator : BaseAppValidator<VehicleOwnershipStatusesModel>
    {
        public VehicleOwnershipStatusValidator(ILocalizationService localizationService)
        {
            // Empty or whitespace-only input gets the Required text, and a value over 250
            // characters gets the Length text.
            RuleFor(x => x.VehicleOwnershipType).NotEmpty().WithMessage(localizationService.GetResource("Web.VehicleOwnership.Fields.VehicleOwnershipType.Required")).Length(1,250).WithMessage(localizationService.GetResource("Web.VehicleOwnership.Fields.VehicleOwnershipType.Length"));
        }
    }
}
