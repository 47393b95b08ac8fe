/*
 * Validates a price entry between a loading and an unloading destination. Both destination ids are
 * required, and price and kilometers must be present and positive.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationPriceValidator : BaseAppValidator<TransportDestinationPriceModel>
    {
        public TransportDestinationPriceValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.LoadingDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.LoadingDestination.Required"));

            RuleFor(x => x.UnloadingDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.UnloadingDestination.Required"));

            // NotEmpty rejects a missing or zero price. GreaterThan(0) then catches negatives: -5
            // passes NotEmpty but fails here.
            RuleFor(x => x.Price)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.Price.Required"))
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.Price.GreaterThanZero"));

            // Kilometers follow the same two steps as price, so 0 and negative distances are
            // rejected with the matching resource messages.
            RuleFor(x => x.Kilometers)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.Kilometers.Required"))
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPrice.Fields.Kilometers.GreaterThanZero"));
        }
    }
}
