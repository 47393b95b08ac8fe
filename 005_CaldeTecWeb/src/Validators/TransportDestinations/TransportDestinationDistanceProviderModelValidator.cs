/*
 * Requires a distance provider name and keeps it unique among providers. The uniqueness rule loads
 * every provider from the service and searches the list in memory for another record with the same
 * name.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;
using System.Linq;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationDistanceProviderModelValidator : BaseAppValidator<TransportDestinationDistanceProviderModel>
    {
        public TransportDestinationDistanceProviderModelValidator(ILocalizationService localizationService, ITransportDestinationDistanceProviderService transportDestinationDistanceProviderService)
        {

            // The x.Id != model.Id filter lets a provider keep its own name when it is saved
            // again; the == comparison is case-sensitive, so "Road" and "road" count as different
            // names.
            RuleFor(x => x.ProviderName).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinations.DistanceProviders.Fields.ProviderName.Required"))
                .Must((model, providerName) => transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviders().FirstOrDefault(x => x.ProviderName == providerName && x.Id != model.Id) == null).WithMessage(localizationService.GetResource("Web.TransportDestinations.DistanceProviders.Fields.ProviderName.Exists"));
        }
    }
}
