/*
 * Validates a vehicle route line of a transport order with a single rule: a transport status must
 * be chosen.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderVehicleRouteValidator : BaseAppValidator<TransportOrderVehicleRouteModel>
    {
        public TransportOrderVehicleRouteValidator(ILocalizationService localizationService)
        {
            // NotEmpty fails for null and for the type's default value, so an unselected status is
            // rejected.
            RuleFor(x => x.TransportStatusId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Routes.Fields.TransportStatusId.Required"));
        }
    }
}
