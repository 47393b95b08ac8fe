/*
 * Checks the daily out-of-service search filter: once a start date is chosen, an end date is also
 * required and may not come before it.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleDailyOutOfServiceListModelValidator : BaseAppValidator<TransportVehicleDailyOutOfServiceListModel>
    {
        public TransportVehicleDailyOutOfServiceListModelValidator(ILocalizationService localizationService)
        {
            // A custom Must is used so that a start date with no end date fails instead of being
            // skipped. From set with To null returns false, From null always passes, and From the
            // 5th with To the 5th passes.
            RuleFor(x => x.SearchNonWorkingDateTo).Must((model, nonWorkingDateTo) =>
            {
                if (model.SearchNonWorkingDateFrom != null)
                {
                    if (nonWorkingDateTo == null || model.SearchNonWorkingDateFrom == null) return false;
                    return nonWorkingDateTo >= model.SearchNonWorkingDateFrom;
                }
                return true;
            }).WithMessage(localizationService.GetResource("Web.TransportVehicles.DailyOutOfService.Fields.NonWorkingDate.CheckRange"));
        }
    }
}
