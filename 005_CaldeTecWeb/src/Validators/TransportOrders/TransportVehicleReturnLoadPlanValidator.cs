/*
 * Validates a return load plan. The return order, availability date and return destination are
 * required, and availability must lie after the start of today.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;
using System;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportVehicleReturnLoadPlanValidator : BaseAppValidator<TransportVehicleReturnLoadPlanModel>
    {
        public TransportVehicleReturnLoadPlanValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.ReturnTransportOrderId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportOrderId.Required"));
            // DateTime.Today is read once, when this rule is built, and gives local midnight. A
            // later time that day passes, e.g. 08:30, while midnight itself fails.
            RuleFor(x => x.AvailabilityDateTime).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTime.Required")).GreaterThan(DateTime.Today).WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTime.GreaterThanToday"));
            RuleFor(x => x.ReturnTransportDestinationId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportDestinationId.Required"));
        }
    }
}
