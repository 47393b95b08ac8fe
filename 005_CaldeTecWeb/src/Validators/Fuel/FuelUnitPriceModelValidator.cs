/*
 * Validates a fuel unit price: the destination and provider ids must be positive, and the unit
 * price must be above zero.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Validators.Fuel
{
    public class FuelUnitPriceModelValidator : BaseAppValidator<FuelUnitPriceModel>
    {
        public FuelUnitPriceModelValidator(ILocalizationService localizationService)
        {
            // GreaterThan(0) rejects both 0 and negative ids such as -1.
            RuleFor(x => x.TransportDestinationId).GreaterThan(0).WithMessage(localizationService.GetResource("Web.FuelUnitPrice.TransportDestinationRequired"));
            RuleFor(x => x.FuelProviderId).GreaterThan(0).WithMessage(localizationService.GetResource("Web.FuelUnitPrice.ProviderRequired"));
            RuleFor(x => x.UnitPrice).GreaterThan(decimal.Zero).WithMessage(localizationService.GetResource("Web.FuelUnitPrice.ProviderRequired"));
        }
    }
}
