using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.UserMessages;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IUserMessageModelFactory
    {
        /// <summary>
        /// isInbox defaults to true; pass false for the other message box.
        /// </summary>
        void PrepareUserMessageListModel(UserMessageListModel model, bool isInbox = true);
        /// <summary>
        /// Fills the display fields from the message (when given). Unless redirect is set (a list
        /// row), also fills the select lists of the compose form; knockoutTemplate also prepares
        /// the attachment template of the reply form.
        /// </summary>
        void PrepareUserMessageModel(UserMessageModel model, UserMessage message, bool knockoutTemplate = false, bool redirect = false);
        void PrepareUserMessageRecipientModel(UserMessageRecipientModel model);
    }
}
