/*
 * Validates a transport order form with FluentValidation rules built once in the constructor, with
 * each message looked up through the localization service at that time. Optional fields such as
 * the carrier and the waybill kilometre readings are checked only when they hold a value, and a
 * final rule ties the return reading to the leave reading.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderValidator : BaseAppValidator<TransportOrderModel>
    {
        public TransportOrderValidator(ILocalizationService localizationService)
        {
            // A carrier is optional, but when one is given its id must be positive, so an id of 0
            // or below fails.
            RuleFor(x => x.CarrierCompanyId)
                .Must(w => w > 0)
                .When(x => x.CarrierCompanyId.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Fields.CarrierCompanyId.Required"));

            // FluentValidation's Length check lets a null description pass, while an empty string
            // fails because its length of 0 is below 1.
            RuleFor(x => x.Description)
                .Length(1, 500)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Fields.Description.Length"));

            // Length applies whenever a name is given, so "AB" fails. The Must catches what Length
            // lets through, a null or blank name such as three spaces, but only while template
            // saving is on.
            RuleFor(x => x.TemplateName)
                .Length(3, 100)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Fields.TemplateName.Length"))
                .Must((model, templateName) =>
                {
                    if (model.IsTemplateSavingOn && string.IsNullOrWhiteSpace(templateName)) return false;
                    return true;
                })
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Fields.TemplateName.Required"));

            // The leave reading passes only if its text form parses as an int and it is not
            // negative, so a reading of 0 is accepted.
            RuleFor(x => x.TransportOrderWaybillVehicleLeaveKM)
                .Must((_model, _leaveKM) =>
                {
                    bool isNumeric = int.TryParse(_leaveKM.Value.ToString(), out int n);
                    if (!isNumeric) return false;

                    return true;
                })
                .When(x => x.TransportOrderWaybillVehicleLeaveKM.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Errors.VehicleLeaveKMMustBeNumeric"))
            .GreaterThanOrEqualTo(0)
                .When(x => x.TransportOrderWaybillVehicleLeaveKM.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportDestinations.Errors.VehicleLeaveKMMustBeGreaterThanZero"));

            // Unlike the leave reading, the return reading must be strictly greater than 0.
            RuleFor(x => x.TransportOrderWaybillVehicleReturnKM)
                .Must((_model, _returnKM) =>
                {
                    bool isNumeric = int.TryParse(_returnKM.Value.ToString(), out int n);
                    if (!isNumeric) return false;

                    return true;
                })
                .When(x => x.TransportOrderWaybillVehicleReturnKM.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Errors.VehicleReturnKMValueMustBeNumeric"))
                .GreaterThan(0)
                .When(x => x.TransportOrderWaybillVehicleReturnKM.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Errors.VehicleReturnKMValueGreaterThanZero"));


            // Runs only when both readings are present: with a leave reading of 1200, a return of
            // 1200 fails and a return of 1250 passes.
            RuleFor(x => x.TransportOrderWaybillVehicleReturnKM)
                .Must((_model, _returnKM) =>
                {
                    if (_returnKM <= _model.TransportOrderWaybillVehicleLeaveKM) return false;
                    return true;
                })
                .When(x => x.TransportOrderWaybillVehicleReturnKM.HasValue && x.TransportOrderWaybillVehicleLeaveKM.HasValue)
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Errors.VehicleReturnKMMustBeGreaterThanVehicleLeaveKM"));
        }
    }
}
