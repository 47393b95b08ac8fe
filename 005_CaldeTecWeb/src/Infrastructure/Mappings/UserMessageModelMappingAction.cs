/*
 * Builds a short bidding summary for a user message that links to a bidding. Otherwise the field
 * is left as it is.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Web.Models.UserMessages;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class UserMessageModelMappingAction : IMappingAction<UserMessage, UserMessageModel>
    {
        public void Process(UserMessage source, UserMessageModel destination, ResolutionContext context)
        {
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            if (source.TransportRequestBidding != null)
            {
                // The summary is the bidding company's name, plus a space and the total amount
                // formatted in the bid's currency when that amount exists. Company "Acme" with no
                // amount gives just "Acme".
                destination.TransportRequestBiddingInfo = string.Format("{0}{1}", source.TransportRequestBidding.BiddingCompany.CompanyName, 
                    source.TransportRequestBidding.TotalBiddingAmount.HasValue ? string.Format(" {0}", priceFormatter.FormatPrice(source.TransportRequestBidding.TotalBiddingAmount.Value, true, source.TransportRequestBidding.Currency)) : string.Empty);
            }
        }
    }
}
