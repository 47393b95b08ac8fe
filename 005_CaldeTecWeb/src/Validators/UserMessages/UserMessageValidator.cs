/*
 * Checks a user message before it is sent. It needs receivers and a body, and limits the lengths
 * of the subject and the body.
 */
#region

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UserMessages;

#endregion

namespace CaldeTec.Web.Validators.UserMessages
{
    public class UserMessageValidator : BaseAppValidator<UserMessageModel>
    {
        public UserMessageValidator(ILocalizationService localizationService)
        {
            // Only null fails here, so an empty receiver list passes this rule.
            RuleFor(x => x.ReceiverUserIds)
                .NotNull().WithMessage(localizationService.GetResource("Web.UserMessages.Fields.ReceiverUserId.Required"));

            // Length lets a null subject through, so the subject is optional. An empty string is
            // shorter than 1 and fails.
            RuleFor(x => x.MessageSubject)
                .Length(1, 100).WithMessage(localizationService.GetResource("Web.UserMessages.Fields.MessageSubject.Length"));

            // NotEmpty also rejects a body made only of whitespace.
            RuleFor(x => x.MessageBody)
                .NotEmpty().WithMessage(localizationService.GetResource("Web.UserMessages.Fields.MessageBody.Required"))
                .Length(1, 1000).WithMessage(localizationService.GetResource("Web.UserMessages.Fields.MessageBody.Length"));
        }
    }
}
