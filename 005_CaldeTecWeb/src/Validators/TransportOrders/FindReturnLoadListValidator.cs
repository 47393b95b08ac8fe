/*
 * Checks the return-load search form: a vehicle must be chosen, and when a start of the
 * availability window is given, the end must come strictly after it.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class FindReturnLoadListValidator : BaseAppValidator<FindReturnLoadListModel>
    {
        public FindReturnLoadListValidator(ILocalizationService localizationService) : base()
        {
            RuleFor(x => x.SearchTransportOrderVehicleId).NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.SearchTransportOrderVehicleId.Required"));

            // A missing From skips the check; otherwise equal values fail, so From 08:00 with To
            // 08:00 is rejected while To 08:01 passes.
            RuleFor(x => x.SearchAvailabilityDateTimeTo)
                .Must((model, searchAvailabilityDateTimeTo) => model.SearchAvailabilityDateTimeFrom == null || searchAvailabilityDateTimeTo > model.SearchAvailabilityDateTimeFrom.Value)
                .WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTimeTo.GreaterThanFrom"));
        }
    }
}
