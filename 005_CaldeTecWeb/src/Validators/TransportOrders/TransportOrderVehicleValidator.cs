/*
 * Validates adding a vehicle to a transport order. Vehicle, driver, waybill number and leave
 * kilometers are required, the waybill number must exceed the last one used, and leave kilometers
 * must be positive.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderVehicleValidator : BaseAppValidator<TransportOrderVehicleModel>
    {
        public TransportOrderVehicleValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportVehicleId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Fields.TransportVehicleId.Required"));
            RuleFor(x => x.DriverUserId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Fields.DriverUserId.Required"));
            // The comparison uses the LastWaybillNumber carried on the submitted model, not a
            // fresh lookup, so with a last number of 120, 121 passes and 120 fails.
            RuleFor(x => x.WaybillNumber).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrders.Vehicles.Fields.WaybillNumber.Required")).Must((model, waybillNumber) => waybillNumber > model.LastWaybillNumber).WithMessage(localizationService.GetResource("Web.TransportDestinations.Errors.WaybillNumberAlreadyExist"));
            // A zero leave kilometers value fails both checks.
            RuleFor(x => x.VehicleLeaveKM).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrderWaybill.Fields.VehicleLeaveKM.Required")).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportOrderWaybill.Fields.VehicleLeaveKM.GreaterThanZero"));
        }
    }
}
