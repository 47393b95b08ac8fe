/*
 * Validates the form model for a distance between two transport destinations, with messages taken
 * from the localization service. The field rules check that both ends, the provider, the amount
 * and the validity dates are present, and that the two ends differ. A final rule asks the distance
 * service whether a matching distance already exists, and so runs a service lookup on each
 * validation.
 */
using FluentValidation;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationDistanceModelValidator : BaseAppValidator<TransportDestinationDistanceModel>
    {
        public TransportDestinationDistanceModelValidator(ILocalizationService localizationService, ITransportDestinationDistanceService transportDestinationDistanceService)
        {
            // NotEmpty rejects null and default values such as 0; when Begin equals End, both this
            // rule and the End rule below fail, each with its own message.
            RuleFor(x => x.BeginTransportDestinationId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination.Required"))
                .NotEqual(x => x.EndTransportDestinationId).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination.IsEqualToEnd"));
            RuleFor(x => x.EndTransportDestinationId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.EndTransportDestination.Required"))
                .NotEqual(x => x.BeginTransportDestinationId).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination.IsEqualToBegin"));
            RuleFor(x => x.DistanceProviderId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.DistanceProvider.Required"));
            // A zero amount already fails NotEmpty, so GreaterThan(0) mainly adds the rejection of
            // negative amounts.
            RuleFor(x => x.DistanceAmount).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.DistanceAmount.Required"))
                .GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.DistanceAmount.GreaterThanZero"));
            // Only the presence of each date is checked here; the start and end dates are not
            // compared with each other.
            RuleFor(x => x.ValidityStartDate).NotEmpty().WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.ValidityStartDate.Required"));
            RuleFor(x => x.ValidityEndDate).NotEmpty().WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.ValidityEndDate.Required"));

            // The duplicate check is attached to Id, so its message is reported against Id. A
            // found record with the same Id is the one being edited, so it does not count as a
            // duplicate: editing record 7 passes when the lookup returns 7 and fails when it
            // returns 3.
            RuleFor(x => x.Id).Must((model, id) =>
            {
                // When any of the three ids is missing, the lookup is skipped and the check
                // passes; the missing field's own NotEmpty rule reports the error.
                if (model.BeginTransportDestinationId.HasValue && model.EndTransportDestinationId.HasValue && model.DistanceProviderId.HasValue)
                {
                    var transportDestinationDistance = transportDestinationDistanceService.GetTransportDestinationDistance(model.BeginTransportDestinationId.Value, model.EndTransportDestinationId.Value, model.DistanceProviderId.Value, model.ValidityStartDate, model.ValidityEndDate);
                    var distanceIsValid = transportDestinationDistance == null || transportDestinationDistance.Id == id;

                    return distanceIsValid;
                }

                return true;
            }).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Exists"));
        }
    }
}
