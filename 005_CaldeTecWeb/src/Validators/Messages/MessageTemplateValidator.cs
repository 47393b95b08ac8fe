/*
 * Requires a message template to have a non-empty subject and body, each with its own localized
 * message. Nothing else is checked, so any length passes.
 */
#region Imports

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Messages;

#endregion

namespace CaldeTec.Web.Validators.Messages
{
    public class MessageTemplateValidator : BaseAppValidator<MessageTemplateModel>
    {
        public MessageTemplateValidator(ILocalizationService localizationService)
            : base()
        {
            // NotEmpty also rejects text that is only whitespace, such as "   ".
            RuleFor(x => x.Subject)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.MessageTemplates.Fields.Subject.Required"));

            RuleFor(x => x.Body)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.MessageTemplates.Fields.Body.Required"));
        }
    }
}
