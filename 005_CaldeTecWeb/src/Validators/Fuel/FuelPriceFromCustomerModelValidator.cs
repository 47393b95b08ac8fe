/*
 * Checks a customer fuel price entry and takes its error texts from the localization service. The
 * price must be present and positive, customer and destination ids must be set, and the validity
 * period needs both ends with its end after its start.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Validators.Fuel
{
    public class FuelPriceFromCustomerModelValidator : BaseAppValidator<FuelPriceFromCustomerModel>
    {
        public FuelPriceFromCustomerModelValidator(ILocalizationService localizationService)
        {
            // NotEmpty already rejects a zero price, so the following GreaterThan mainly adds the
            // negative case, with its own message.
            RuleFor(x => x.FuelPricePerLiterWithTax)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.FuelPricePerLiterWithTax.Required"))
                .GreaterThan(0)
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.FuelPricePerLiterWithTax.GreaterThanZero"));

            RuleFor(x => x.CustomerId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.Customer.Required"));

            RuleFor(x => x.TransportDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.TransportDestination.Required"));

            RuleFor(x => x.EffectiveFromDate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.EffectiveFromDate.Required"));

            // GreaterThan reads EffectiveFromDate from the same model, so the comparison is
            // strict. A period that starts and ends on the same day fails with the range message.
            RuleFor(x => x.EffectiveToDate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.EffectiveToDate.Required"))
                .GreaterThan(x => x.EffectiveFromDate)
                .WithMessage(localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.EffectiveToDate.InvalidRange"));
        }
    }
}
