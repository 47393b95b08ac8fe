/*
 * Holds one user message for composing and showing: sender and receivers, subject and HTML body,
 * optional links to a bidding, transport request, transport order and parent message, dates, and
 * read and attachment flags. UserMessageValidator checks posted values through the Validator
 * attribute. Several id properties share their display-name key with a text property beside them,
 * so an editable id and its readable text show the same label. Nested list, recipient and
 * attachment models travel with the message in one object.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.UserMessages;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UserMessages
{
    [Validator(typeof(UserMessageValidator))]
    public class UserMessageModel : BaseAppEntityModel
    {

        /// <summary>
        /// Without these assignments every list and nested model would start null, and a view
        /// enumerating one would throw NullReferenceException.
        /// </summary>
        public UserMessageModel()
        {
            AvailableReceiverUsers = new List<SelectListItem>();
            AvailableTransportRequestBiddings = new List<SelectListItem>();
            AvailableTransportRequests = new List<SelectListItem>();
            AvailableTransportOrders = new List<SelectListItem>();
            UserMessageListModelModel = new UserMessageListModel();
            UserMessageRecipientsModel = new List<UserMessageRecipientModel>();
            UserMessageAttachmentsModel = new List<UserMessageAttachmentModel>();
            // Starts as a blank attachment whose DocumentId is null and UserMessageId is zero.
            NewUserMessageAttachmentModel = new UserMessageAttachmentModel();
        }

        /// <summary>
        /// The numeric id and the full name after it carry the same display-name key, so both get
        /// one label.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.SenderUser")]
        public int SenderUserId { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.SenderUser")]
        public string SenderUserFullName { get; set; }

        /// <summary>
        /// An array so a multi-select can post several receivers; the constructor leaves it null,
        /// so readers must allow for null when nothing is set.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.ReceiverUsers")]
        public int[] ReceiverUserIds { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.ReceiverUsers")]
        public string ReceiverUserFullNames { get; set; }

        public string MessageContentForList { get; set; }

        public bool SenderUserHasProfileImage { get; set; }
        public string SenderUserProfileImageOrLetter { get; set; }
        public bool ReceiverUserHasProfileImage { get; set; }
        public string ReceiverUserProfileImageOrLetter { get; set; }
        public string ReceiverUserFullName { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Fields.MessageSubject")]
        public string MessageSubject { get; set; }

        /// <summary>
        /// UIHint renders this through the TinyMCE template, and AllowHtml lets posted markup past
        /// MVC request validation, which would otherwise reject a body containing tags.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.MessageBody")]
        [UIHint("TinyMCE")]
        [AllowHtml]
        public string MessageBody { get; set; }

        /// <summary>
        /// Nullable so a message with no linked bidding holds null rather than zero; the request,
        /// order and parent ids below follow the same rule.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.TransportRequestBidding")]
        public int? TransportRequestBiddingId { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.TransportRequestBidding")]
        public string TransportRequestBiddingInfo { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Fields.TransportRequest")]
        public int? TransportRequestId { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.TransportRequest")]
        public string TransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Fields.TransportOrder")]
        public int? TransportOrderId { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.TransportOrder")]
        public string TransportOrderNumber { get; set; }

        /// <summary>
        /// These two ids carry no display-name attribute, unlike the linked ids above them.
        /// </summary>
        public int? TransportRequestFaqId { get; set; }

        public int? TransportOrderAttachmentId { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Fields.ParentUserMessage")]
        public int? ParentUserMessageId { get; set; }
        [AppResourceDisplayName("Web.UserMessages.Fields.ParentUserMessage")]
        public string ParentUserMessageSubject { get; set; }

        /// <summary>
        /// Not nullable, so when nothing sets it the value stays DateTime.MinValue; the two string
        /// properties that follow are independent and are not computed from it here.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.MessageDate")]
        public DateTime MessageDate { get; set; }
        public string MessageDateFormatted { get; set; }
        public string MessageDateRelativeFormat { get; set; }

        /// <summary>
        /// Nullable, unlike MessageDate, so the absence of this date is represented by null.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Fields.MessageDeletedBySenderDate")]
        public DateTime? MessageDeletedBySenderDate { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Fields.IsSystemMessage")]
        public bool IsSystemMessage { get; set; }

        public bool IsReadByReceiver { get; set; }

        public bool HasAttachments { get; set; }

        public IList<SelectListItem> AvailableReceiverUsers { get; set; }
        public IList<SelectListItem> AvailableTransportRequestBiddings { get; set; }
        public IList<SelectListItem> AvailableTransportRequests { get; set; }
        public IList<SelectListItem> AvailableTransportOrders { get; set; }

        /// <summary>
        /// A whole UserMessageListModel nested inside this model, created by the constructor with
        /// its own empty group lists.
        /// </summary>
        public UserMessageListModel UserMessageListModelModel { get; set; }

        //Message Recipients
        public IList<UserMessageRecipientModel> UserMessageRecipientsModel { get; set; }

        //Attachments
        public IList<UserMessageAttachmentModel> UserMessageAttachmentsModel { get; set; }

        //Add New Attachments
        public UserMessageAttachmentModel NewUserMessageAttachmentModel { get; set; }

    }
}
