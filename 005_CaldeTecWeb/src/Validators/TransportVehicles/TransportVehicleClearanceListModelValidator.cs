/*
 * Checks the clearance list search filter so that the end date is not before the start date.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleClearanceListModelValidator : BaseAppValidator<TransportVehicleClearanceListModel>
    {
        public TransportVehicleClearanceListModelValidator(ILocalizationService localizationService)
        {
            // The comparison runs only when a start date is given. With a From of the 10th, a To
            // of the 9th fails and a To of the 10th passes.
            RuleFor(x => x.SearchClearanceToDate).GreaterThanOrEqualTo(x => x.SearchClearanceFromDate).When(x => x.SearchClearanceFromDate.HasValue).WithMessage(localizationService.GetResource("Web.TransportVehicleClearance.Fields.ClearanceToDate.InvalidRange"));
        }
    }
}
