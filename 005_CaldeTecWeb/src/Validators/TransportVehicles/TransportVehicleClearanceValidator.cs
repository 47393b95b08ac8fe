/*
 * Requires a clearance record to have a company, a start date and an end date, and the end date
 * must fall on or after the start date.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleClearanceValidator : BaseAppValidator<TransportVehicleClearanceModel>
    {
        public TransportVehicleClearanceValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.CompanyId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleClearance.Fields.CompanyId.Required"));
            RuleFor(x => x.ClearanceFromDate).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleClearance.Fields.ClearanceFromDate.Required"));
            // Each check carries its own message. A blank end date gets the Required text, an end
            // date one day before the start gets the InvalidRange text, and equal dates pass.
            RuleFor(x => x.ClearanceToDate).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicleClearance.Fields.ClearanceToDate.Required")).GreaterThanOrEqualTo(x => x.ClearanceFromDate).WithMessage(localizationService.GetResource("Web.TransportVehicleClearance.Fields.ClearanceToDate.InvalidRange"));
        }
    }
}
