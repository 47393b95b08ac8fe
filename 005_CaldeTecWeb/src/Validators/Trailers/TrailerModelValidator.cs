/*
 * Validates a trailer model. Four reference ids must be set, and the plate number must be present
 * and not used by another trailer. Uniqueness is checked by asking the trailer service for
 * trailers with that plate, passing showActive: false, and failing if any result has an Id other
 * than the model's own.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Trailers;
using System.Linq;

namespace CaldeTec.Web.Validators.Trailers
{
    public class TrailerModelValidator : BaseAppValidator<TrailerModel>
    {
        #region Ctor

        public TrailerModelValidator(
            ILocalizationService localizationService,
            ITrailerService trailerService
        )
        {
            // NotEmpty fails on null or a default value such as 0, so each of these four
            // selections must hold a real id.
            RuleFor(x => x.OwnerCompanyId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.OwnerCompany.Required"));

            RuleFor(x => x.TransportDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.TransportDestination.Required"));

            RuleFor(x => x.VehicleOwnershipId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.VehicleOwnership.Required"));

            RuleFor(x => x.TrailerLicenseOwnershipId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.TrailerLicenseOwnership.Required"));

            RuleFor(x => x.PlateNumber)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.PlateNumber.Required"))
                .Must((model, plateNumber) => {
                    // Excluding model.Id lets an edited trailer keep its own plate; any other
                    // trailer the service returns for this plate makes the rule fail.
                    return trailerService.GetTrailers(
                        plateNumber: plateNumber,
                        showActive: false)
                    .FirstOrDefault(x => x.Id != model.Id) == null;
                })
                .WithMessage(localizationService.GetResource("Web.Trailers.Fields.PlateNumber.Exists"));
        }

        #endregion
    }
}
