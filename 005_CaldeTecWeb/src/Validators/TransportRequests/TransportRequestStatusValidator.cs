/*
 * Validates a transport request status entry: its description is required and limited to 250
 * characters, and its display order may not be negative.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestStatusValidator : BaseAppValidator<TransportRequestStatusModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestStatusValidator(ILocalizationService localizationService)
        {
            // A blank description fails NotEmpty, and a 251-character one fails the length check.
            RuleFor(x => x.StatusDescription)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequest.Status.Fields.StatusDescription.Required"))
                .Length(1, 250)
                    .WithMessage(localizationService.GetResource("Web.TransportRequest.Status.Fields.StatusDescription.Length"));

            // Zero passes GreaterThanOrEqualTo(0), so 0 is the lowest accepted display order and
            // -1 fails.
            RuleFor(x => x.DisplayOrder)
                .GreaterThanOrEqualTo(0)
                    .WithMessage(localizationService.GetResource("Web.Common.Fields.DisplayOrder.GreaterThanZero"));
        }
    }
}
