/*
 * Formats a credit transaction for display: the optional paid price in the transaction's own
 * currency, and the credit count with an explicit sign.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Services.Catalog;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class UserCreditTransactionMappingAction : IMappingAction<UserCreditTransaction, UserCreditTransactionModel>
    {
        public void Process(UserCreditTransaction source, UserCreditTransactionModel destination, ResolutionContext context)
        {
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            destination.FormattedPricePaid = source.PricePaid.HasValue ? priceFormatter.FormatPrice(source.PricePaid.Value, true, source.PriceCurrency) : string.Empty;
            // Positive counts gain a plus sign, so 5 shows "+5". Zero shows "0", and negatives
            // keep their own minus sign, as in "-3".
            destination.FormattedCredits = source.Credits > 0 ? string.Format("+{0}", source.Credits) : source.Credits.ToString();
        }
    }
}
