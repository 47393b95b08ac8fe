/*
 * Checks a freight price entry: the vehicle type, destination, currency, price and effective date
 * must each be set, and the price must be above zero. Each message text is looked up from
 * localization once, when the validator is built, not on each validation.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Validators.TransportVehicles
{
    public class FreightPriceValidator : BaseAppValidator<FreightPriceModel>
    {
        public FreightPriceValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.TransportVehicleTypeId).NotEmpty().WithMessage(localizationService.GetResource("Web.FreightPrice.Fields.TransportVehicleTypeId.Required"));
            RuleFor(x => x.TransportDestinationId).NotEmpty().WithMessage(localizationService.GetResource("Web.FreightPrice.Fields.TransportDestinationId.Required"));
            RuleFor(x => x.CurrencyId).NotEmpty().WithMessage(localizationService.GetResource("Web.FreightPrice.Fields.CurrencyId.Required"));
            // WithMessage binds only to GreaterThan. A zero price also fails NotEmpty, which
            // reports the library's default text; -5 passes NotEmpty and fails only GreaterThan.
            RuleFor(x => x.Price).NotEmpty().GreaterThan(0).WithMessage(localizationService.GetResource("Web.FreightPrice.Fields.Price.Required"));
            RuleFor(x => x.EffectiveDate).NotEmpty().WithMessage(localizationService.GetResource("Web.FreightPrice.Fields.EffectiveDate.Required"));
        }
    }
}
