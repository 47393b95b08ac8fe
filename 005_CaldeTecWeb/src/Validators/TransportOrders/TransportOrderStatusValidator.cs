/*
 * Checks a transport order status entry: its description is required and capped at 250 characters,
 * and its display order must not be negative.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Validators.TransportOrders
{
    public class TransportOrderStatusValidator : BaseAppValidator<TransportOrderStatusModel>
    {
        /// <summary>
        /// Each WithMessage attaches to the rule just before it, so an empty and an over-long
        /// description report different texts.
        /// </summary>
        public TransportOrderStatusValidator(ILocalizationService localizationService) : base()
        {
            //validation rules
            RuleFor(x => x.TransportOrderStatusDescription)
                .NotEmpty().WithMessage(localizationService.GetResource("Web.TransportOrder.Status.Fields.TransportOrderStatusDescription.Required"))
                .Length(1, 250).WithMessage(localizationService.GetResource("Web.TransportOrder.Status.Fields.TransportOrderStatusDescription.Length"));
            // Zero is accepted as a display order; only values such as -1 fail.
            RuleFor(x => x.DisplayOrder)
                .GreaterThanOrEqualTo(0).WithMessage(localizationService.GetResource("Web.Common.Fields.DisplayOrder.GreaterThanZero"));
        }
    }
}
