/*
 * Checks a city price entry for a transport destination. Destination and city must be chosen, and
 * price and kilometers must be present and positive, with each failure giving its own localized
 * message.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationCityPriceValidator : BaseAppValidator<TransportDestinationCityPriceModel>
    {
        public TransportDestinationCityPriceValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportDestinationId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.TransportDestination.Required"));
            RuleFor(x => x.CityId).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.City.Required"));
            // NotEmpty already rejects zero, and GreaterThan adds the check for negatives, so a
            // zero price fails both rules and may report two messages.
            RuleFor(x => x.Price).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.Price.Required")).GreaterThan(0m).WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.Price.GreaterThanZero"));
            // Kilometers follows the same two-step check against zero as the price.
            RuleFor(x => x.Kilometers).NotEmpty().WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.Kilometers.Required")).GreaterThan(0).WithMessage(localizationService.GetResource("Web.TransportDestinationCityPrice.Fields.Kilometers.GreaterThanZero"));
        }
    }
}
