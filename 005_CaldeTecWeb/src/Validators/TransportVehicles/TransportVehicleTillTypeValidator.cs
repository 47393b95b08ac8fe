/*
 * Requires a till type name of 1 to 250 characters.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleTillTypeValidator : BaseAppValidator<TransportVehicleTillTypeModel>
    {
        public TransportVehicleTillTypeValidator(ILocalizationService localizationService)
        {
            // A whitespace-only name fails NotEmpty. Any non-empty text meets the minimum of 1, so
            // the Length check only matters above 250 characters.
            RuleFor(x => x.TillType).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleTillType.Fields.TillType.Required")).Length(1, 250).WithMessage(localizationService.GetResource("Web.TransportVehicleTillType.Fields.TillType.Length"));
        }
    }
}
