/*
 * Holds validation for message attachments but registers no rules in its constructor, so it adds
 * no checks of its own.
 */
#region

using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UserMessages;

#endregion

namespace CaldeTec.Web.Validators.UserMessages
{
    public class UserMessageAttachmentValidator : BaseAppValidator<UserMessageAttachmentModel>
    {
        public UserMessageAttachmentValidator(ILocalizationService localizationService)
        {
        }
    }
}
