/*
 * Requires both end destinations of a paid road and a positive paid amount. It adds its own
 * parse-and-compare step for the amount rather than using a plain GreaterThan.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportDestinationPaidRoads;

namespace CaldeTec.Web.Validators.TransportDestinations
{
    public class TransportDestinationPaidRoadModelValidator : BaseAppValidator<TransportDestinationPaidRoadModel>
    {
        public TransportDestinationPaidRoadModelValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.FromTransportDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.FromTransportDestinationCannotBeNullOrEmpty"));

            RuleFor(x => x.ToTransportDestinationId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.ToTransportDestinationCannotBeNullOrEmpty"));

            RuleFor(x => x.PaidAmount)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.PaidAmountRequired"))
                .Must(paidAmount =>
                {
                    // The amount is turned into text and parsed back as a decimal. ToString and
                    // TryParse both use the current culture, so a numeric value keeps its value.
                    // For example, 12.5 parses and passes, while 0 or -3 fail the > 0 test, and
                    // text that does not parse also fails.
                    bool canParse = decimal.TryParse(paidAmount.ToString(), out decimal parsedAmount);

                    return canParse && parsedAmount > 0;
                })
                .WithMessage(localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.PaidAmountCannotBeLowerThanOrEqualToZero"));
        }
    }
}
