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
        /// Both flags default to false; set isReplying to prepare a reply and isListing for list
        /// rows.
        /// </summary>
        void PrepareUserMessageModel(UserMessageModel model, UserMessage userMessage, bool isReplying = false, bool isListing = false);
        void PrepareUserMessageRecipientModel(UserMessageRecipientModel model);
    }
}
