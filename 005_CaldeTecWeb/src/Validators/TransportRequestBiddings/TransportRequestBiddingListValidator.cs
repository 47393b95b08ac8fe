/*
 * Checks the bidding list search filter: once a start date is set, an end date must also be set
 * and lie strictly after it, and any failure is reported against the end-date field.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequestBiddings;

namespace CaldeTec.Web.Validators.TransportRequestBiddings
{
    public class TransportRequestBiddingListValidator : BaseAppValidator<TransportRequestBiddingListModel>
    {
        public TransportRequestBiddingListValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchBiddingDateTo)
               .Must((transportRequestBiddingListModel, searchBiddingDateTo) =>
               {
                   // With no start date any end date passes, or none at all; with a start date, a
                   // missing end date or one equal to the start fails, since the comparison is
                   // strict.
                   if (!transportRequestBiddingListModel.SearchBiddingDateFrom.HasValue)
                       return true;

                   return (searchBiddingDateTo.HasValue && transportRequestBiddingListModel.SearchBiddingDateFrom.HasValue) ? searchBiddingDateTo.Value > transportRequestBiddingListModel.SearchBiddingDateFrom.Value : false;
               })
               .WithMessage(localizationService.GetResource("Web.TransportRequests.Biddings.List.Fields.SearchBiddingDateTo.GreaterThanFrom"));
        }
    }
}
