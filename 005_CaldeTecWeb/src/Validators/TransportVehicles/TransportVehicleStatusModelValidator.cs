/*
 * Checks a transport vehicle status model. The name is required and must not already belong to
 * another status. Uniqueness is tested by querying the status service with the entered name and
 * comparing the ids of the results against the model's own id.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;
using System.Linq;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class TransportVehicleStatusModelValidator : BaseAppValidator<TransportVehicleStatusModel>
    {
        public TransportVehicleStatusModelValidator(ILocalizationService localizationService, ITransportVehicleStatusService transportVehicleStatusService)
        {
            // The Must skips the record whose Id equals the model's, so re-saving status 5 as
            // "Repair" passes while a separate status 7 already named "Repair" fails. The name
            // comparison uses C# ==, which is case-sensitive.
            RuleFor(x => x.TransportVehicleStatusName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportVehicles.Statuses.Fields.TransportVehicleStatusName.Required"))
                .Must((model, statusName) => transportVehicleStatusService.GetTransportVehicleStatuses(false, null, statusName).FirstOrDefault(x => model.Id != x.Id && x.TransportVehicleStatusName == statusName) == null)
                .WithMessage(localizationService.GetResource("Web.TransportVehicles.Statuses.Fields.TransportVehicleStatusName.Exists"));
        }
    }
}
