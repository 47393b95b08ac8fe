/*
 * Rejects a distance search whose begin and end destinations are the same.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationDistanceListModelValidator : BaseAppValidator<TransportDestinationDistanceListModel>
    {
        public TransportDestinationDistanceListModelValidator(ILocalizationService localizationService)
        {
            // Equality is checked from both sides so that each field gets its own error and both
            // are flagged when they match, e.g. begin 5 and end 5.
            RuleFor(x => x.SearchBeginTransportDestinationId).NotEqual(x => x.SearchEndTransportDestinationId).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination.IsEqualToEnd"));
            RuleFor(x => x.SearchEndTransportDestinationId).NotEqual(x => x.SearchBeginTransportDestinationId).WithMessage(localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination.IsEqualToBegin"));
        }
    }
}
