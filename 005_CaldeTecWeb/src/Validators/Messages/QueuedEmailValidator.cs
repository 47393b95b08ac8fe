/*
 * Validates a queued email: sender and recipient must be non-empty, and the retry count must be
 * present and between 0 and 99999.
 */
#region Imports

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Messages;

#endregion

namespace CaldeTec.Web.Validators.Messages
{
    public class QueuedEmailValidator : BaseAppValidator<QueuedEmailModel>
    {
        public QueuedEmailValidator(ILocalizationService localizationService)
            : base()
        {
            RuleFor(x => x.From)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.QueuedMessages.Fields.From.Required"));

            RuleFor(x => x.To)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.QueuedMessages.Fields.To.Required"));

            // NotNull can only fail if SentTries is nullable and null. Unlike NotEmpty, it accepts
            // 0, so a count of 0 passes, while -1 or 100000 fails the range check.
            RuleFor(x => x.SentTries)
                .NotNull()
                .WithMessage(localizationService.GetResource("Web.QueuedMessages.Fields.SentTries.Required"))
                .InclusiveBetween(0, 99999)
                .WithMessage(localizationService.GetResource("Web.QueuedMessages.Fields.SentTries.Invalid"));

        }
    }
}
