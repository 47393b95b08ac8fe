/*
 * Validates a vehicle update on a transport order. The waybill number must be filled in, and the
 * waybill type, leave kilometers, vehicle and first driver must be positive.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderVehicleUpdateValidator : BaseAppValidator<TransportOrderVehicleUpdateModel>
    {
        public TransportOrderVehicleUpdateValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportOrderWaybillNumber).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrders.Errors.TransportOrderWaybillNumberCannotBeEmpty"));
            // GreaterThan(0) with no NotEmpty covers both an unset 0 and negative values with a
            // single message.
            RuleFor(x => x.WaybillTypeId).GreaterThan(0).WithMessage(localizationService.GetResource("Web.WaybillTypes.Errors.WaybillTypeNameCannotBeNullOrEmpty"));
            RuleFor(x => x.LeaveKm).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportDestinations.Errors.VehicleLeaveKMMustBeGreaterThanZero"));

            // Vehicle and first driver reuse the required messages of the vehicle-add form.
            RuleFor(x => x.TransportVehicleId).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Fields.TransportVehicleId.Required"));
            RuleFor(x => x.FirstDriverId).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Fields.DriverUserId.Required"));
        }
    }
}
