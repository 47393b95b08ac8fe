/*
 * Requires a bidding status description of 1 to 250 characters; both messages are looked up once,
 * when the validator is constructed, because WithMessage here is given a plain string.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestBiddings;

namespace CaldeTec.Web.Validators.TransportRequestBiddings
{
    public class TransportRequestBiddingStatusValidator : BaseAppValidator<TransportRequestBiddingStatusModel>
    {
        public TransportRequestBiddingStatusValidator(ILocalizationService localizationService)
        {
            // A 251-character description passes NotEmpty and fails only the Length check.
            RuleFor(x => x.BiddingStatusDescription)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.TransportRequestBidding.Status.Fields.BiddingStatusDescription.Required"))
                .Length(1, 250)
                .WithMessage(localizationService.GetResource("Web.TransportRequestBidding.Status.Fields.BiddingStatusDescription.Length"));
        }
    }
}
