using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Web;

namespace CaldeTec.Web.Models.UserMessages
{
    /// <summary>
    /// Holds one receiver's copy of a message, so seen and deleted dates are kept separately for
    /// each receiver.
    /// </summary>
    public class UserMessageRecipientModel : BaseAppEntityModel
    {

        /// <summary>
        /// Gets or sets the UserMessage identifier
        /// </summary>
        public int UserMessageId { get; set; }

        /// <summary>
        /// Gets or sets the reciver User identifier
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.ReceiverUser")]
        public int? ReceiverUserId { get; set; }

        /// <summary>
        /// Shares its display label with ReceiverUserId, so the name can stand in for the id on
        /// screen.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.ReceiverUser")]
        public string ReceiverUserFullName { get; set; }

        /// <summary>
        /// Tells the view whether to show a picture or fall back to
        /// ReceiverUserProfileImageOrLetter.
        /// </summary>
        public bool ReceiverUserHasProfileImage { get; set; }

        public string ReceiverUserProfileImageOrLetter { get; set; }

        /// <summary>
        /// Gets or sets the message seen date
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.MessageSeenByReceiverDate")]
        public DateTime? MessageSeenByReceiverDate { get; set; }

        /// <summary>
        /// Gets or sets the message deleted date
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.MessageDeletedByReceiverDate")]
        public DateTime? MessageDeletedByReceiverDate { get; set; }

    }
}
