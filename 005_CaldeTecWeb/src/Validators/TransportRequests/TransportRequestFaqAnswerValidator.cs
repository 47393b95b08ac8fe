/*
 * Checks a submitted FAQ answer model with FluentValidation, using localized error texts fetched
 * once when the validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestFaqAnswerValidator : BaseAppValidator<TransportRequestFaqAnswerModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestFaqAnswerValidator(ILocalizationService localizationService)
        {
            // An empty, null or whitespace-only answer fails NotEmpty; the length rule caps the
            // text at 500 characters, so a 501-character answer gets the length message.
            RuleFor(x => x.Answer)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Faq.Fields.Answer.Required"))
                .Length(1, 500)
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Faq.Fields.Answer.Length"));
        }
    }
}
