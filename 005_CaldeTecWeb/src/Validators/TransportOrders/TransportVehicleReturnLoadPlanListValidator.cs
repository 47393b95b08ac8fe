/*
 * Checks a return load plan search. The return order must differ from the current order, and the
 * end of the availability window must fall after its start.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportVehicleReturnLoadPlanListValidator : BaseAppValidator<TransportVehicleReturnLoadPlanListModel>
    {
        public TransportVehicleReturnLoadPlanListValidator(ILocalizationService localizationService)
        {
            // Equal ids, e.g. both 7, fail the search.
            RuleFor(x => x.SearchReturnTransportOrderId).NotEqual(x => x.SearchCurrentTransportOrderId).WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.SearchReturnTransportOrderId.NotEqualCurrent"));
            // With no From date any To is accepted. Otherwise To must be strictly later, so From
            // and To both at 10:00 fail.
            RuleFor(x => x.SearchAvailabilityDateTimeTo).Must((model, searchAvailabilityDateTimeTo) => {
                if (!model.SearchAvailabilityDateTimeFrom.HasValue)
                {
                    return true;
                }
                return searchAvailabilityDateTimeTo > model.SearchAvailabilityDateTimeFrom.Value;
            }).WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTimeTo.GreaterThanFrom"));
        }
    }
}
