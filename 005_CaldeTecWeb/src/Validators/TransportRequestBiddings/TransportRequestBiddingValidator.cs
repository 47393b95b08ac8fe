/*
 * Checks a bid on a transport request: each optional cost becomes required and positive only when
 * its flag is set, and the request type on the attached TransportRequestModel decides whether
 * amount and currency are required.
 */
using FluentValidation;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestBiddings;

namespace CaldeTec.Web.Validators.TransportRequestBiddings
{
    public class TransportRequestBiddingValidator : BaseAppValidator<TransportRequestBiddingModel>
    {
        public TransportRequestBiddingValidator(ILocalizationService localizationService) : base()
        {
            // When HasStopoverCost is false any value passes, even null; when true, null or 0
            // fails and 12.50 passes.
            RuleFor(x => x.StopoverCost)
                .Must((transportRequestBidding, stopoverCost) => transportRequestBidding.HasStopoverCost ? (stopoverCost.HasValue && stopoverCost.Value > decimal.Zero) : true)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.StopoverCost.Required"));

            RuleFor(x => x.TotalAccommodationCost)
                .Must((transportRequestBidding, totalAccommodationCost) => transportRequestBidding.HasAccommodationCost ? (totalAccommodationCost.HasValue && totalAccommodationCost.Value > decimal.Zero) : true)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.TotalAccommodationCost.Required"));

            // Both conditions must hold, so a guarantee on a request that is not SeaShipment needs
            // no cost at all.
            RuleFor(x => x.GuaranteeRequestCost)
                .Must((transportRequestBidding, guaranteeRequestCost) => (transportRequestBidding.HasGuaranteeRequest && transportRequestBidding.TransportRequestModel.TransportRequestType == TransportRequestType.SeaShipment) ? (guaranteeRequestCost.HasValue && guaranteeRequestCost.Value > decimal.Zero) : true)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.GuaranteeRequestCost.Required"));

            // The Must demands a value only for CustomOperation, but GreaterThan applies to every
            // type and lets null through, so a null amount on another type passes while 0 fails
            // for all types. Each WithMessage labels the check just before it.
            RuleFor(x => x.TotalBiddingAmount)
                .Must((biddingModel, totalBiddingAmount) => biddingModel.TransportRequestModel.TransportRequestType == TransportRequestType.CustomOperation ? totalBiddingAmount.HasValue : true)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.TotalBiddingAmount.Required"))
                .GreaterThan(decimal.Zero)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.TotalBiddingAmount.GreaterThanZero"));

            // Currency is required only for CustomOperation requests; for other types a null id
            // passes, and no range is checked.
            RuleFor(x => x.CurrencyId)
                .Must((biddingModel, currencyId) => biddingModel.TransportRequestModel.TransportRequestType == TransportRequestType.CustomOperation ? currencyId.HasValue : true)
                .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.Fields.CurrencyId.Required"));
        }
    }
}
