/*
 * Checks the order-list search filter so that, when a start date is given, the order-date range is
 * not reversed.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderListValidator : BaseAppValidator<TransportOrderListModel>
    {
        public TransportOrderListValidator(ILocalizationService localizationService) : base()
        {
            // Uses less-than-or-equal, so a one-day range with equal From and To passes, while a
            // To before From fails.
            RuleFor(x => x.SearchOrderDateTo)
                .Must((transportOrderListModel, searchOrderDateTo) => transportOrderListModel.SearchOrderDateFrom == null  || (transportOrderListModel.SearchOrderDateFrom <= searchOrderDateTo))
                .WithMessage(localizationService.GetResource("Web.TransportOrders.Fields.SearchOrderDateTo.GreaterThanFrom"));
        }
    }
}
