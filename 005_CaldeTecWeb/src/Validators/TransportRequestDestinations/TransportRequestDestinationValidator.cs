/*
 * Validates a destination on a transport request: the destination, its type and its route sequence
 * must all be given, and the sequence may not be negative.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Validators.TransportRequestDestinations
{
    public class TransportRequestDestinationValidator : BaseAppValidator<TransportRequestDestinationModel>
    {
        public TransportRequestDestinationValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Destinations.Fields.TransportDestination.Required"));

            RuleFor(x => x.TransportRequestDestinationTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Destinations.Fields.TransportRequestDestinationType.Required"));

            // NotEmpty treats the default value as empty, so for a plain integer a sequence of 0
            // fails here and only positive values pass both checks; a negative value passes
            // NotEmpty and fails the second check.
            RuleFor(x => x.TransportationRouteSequence)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Destinations.Fields.TransportationRouteSequence.Required"))
                .GreaterThanOrEqualTo(0)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Destinations.Fields.TransportationRouteSequence.GreaterThanOrEqualToZero"));
        }
    }
}
