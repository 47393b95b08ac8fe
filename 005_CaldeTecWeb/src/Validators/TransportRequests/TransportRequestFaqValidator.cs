/*
 * Validates an FAQ entry in which the question is mandatory and the answer optional, both limited
 * to 500 characters, with messages looked up from localization resources when the validator is
 * constructed.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Validators.TransportRequests
{
    public class TransportRequestFaqValidator : BaseAppValidator<TransportRequestFaqModel>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestFaqValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.Question)
                .NotEmpty()
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Faq.Fields.Question.Required"))
                .Length(1, 500)
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Faq.Fields.Question.Length"));

            // There is no NotEmpty here, so a null answer passes because the length check ignores
            // null, but an empty string has length 0 and fails.
            RuleFor(x => x.Answer)
                .Length(1, 500)
                    .WithMessage(localizationService.GetResource("Web.TransportRequests.Faq.Fields.Answer.Length"));
        }
    }
}
