/*
 * Validates a customer rate card. Customer, vehicle category, price type, both validity dates and
 * the transfer price must be present, and the price must also be above zero. Message texts are
 * resolved once, when the validator is built.
 */
using FluentValidation;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Validators.Customers
{
    public class CustomerRateCardValidator : BaseAppValidator<CustomerRateCardModel>
    {
        public CustomerRateCardValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.CustomerId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.CustomerId.Required"));

            RuleFor(x => x.TransportVehicleCategoryId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategoryId.Required"));

            RuleFor(x => x.PriceTypeId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.PriceTypeId.Required"));

            RuleFor(x => x.ValidityStartDate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.ValidityStartDate.Required"));

            RuleFor(x => x.ValidityEndDate)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.ValidityEndDate.Required"));

            // The two price checks are chained. A price of 0 fails NotEmpty, being the decimal
            // default, and also fails GreaterThan. A price of -5 passes NotEmpty and fails only
            // with the greater-than-zero message, so negatives are caught only by the second
            // check.
            RuleFor(x => x.TransferPrice)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice.Required"))
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice.GreaterThanZero"));
        }
    }
}
