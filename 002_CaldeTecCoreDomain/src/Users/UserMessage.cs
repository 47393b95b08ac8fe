/*
 * Message entity sent by one user, with subject, body, date and flags. Nullable ids can tie it to
 * a transport request, bidding, order, FAQ entry, order attachment, ticket or parent message.
 * Recipients and attachments are separate rows in collections created empty on first read, so one
 * message can reach many users and carry many documents.
 */
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Users
{
    public class UserMessage : BaseEntity
    {
        private ICollection<UserMessageRecipient> _userMessageRecipients;
        private ICollection<UserMessageAttachment> _userMessageAttachments;

        public int SenderUserId { get; set; }
        public string MessageSubject { get; set; }
        public string MessageBody { get; set; }
        public int? TransportRequestBiddingId { get; set; }
        public int? TransportRequestId { get; set; }
        public int? TransportOrderId { get; set; }
        public int? TransportRequestFaqId { get; set; }
        public int? TransportOrderAttachmentId { get; set; }
        public int? TicketId { get; set; }
        /// <summary>
        /// Self-reference to another UserMessage, letting messages link into chains; null means no
        /// parent.
        /// </summary>
        public int? ParentUserMessageId { get; set; }
        public bool IsTransportOrderRequest { get; set; }
        public bool IsKmDifferenceRequest { get; set; }
        public DateTime MessageDate { get; set; }
        /// <summary>
        /// Sender deletion is a date on the message, while each receiver's deletion is a date on
        /// its own recipient row, so one side deleting leaves the other unchanged.
        /// </summary>
        public DateTime? MessageDeletedBySenderDate { get; set; }
        public bool IsSystemMessage { get; set; }
        public bool IsTicket { get; set; }

        public virtual User SenderUser { get; set; }
        public virtual TransportRequestBidding TransportRequestBidding { get; set; }
        public virtual TransportRequest TransportRequest { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportRequestFaq TransportRequestFaq { get; set; }
        public virtual TransportOrderAttachment TransportOrderAttachment { get; set; }
        public virtual UserMessage ParentMessage { get; set; }
       

        public virtual ICollection<UserMessageRecipient> UserMessageRecipients 
        {
            // Created on first read and stored, so the getter never returns null, and the
            // protected setter blocks outside replacement.
            get { return _userMessageRecipients ?? (_userMessageRecipients = new List<UserMessageRecipient>()); }
            protected set { _userMessageRecipients = value; }
        }
        public virtual ICollection<UserMessageAttachment> UserMessageAttachments
        {
            get { return _userMessageAttachments ?? (_userMessageAttachments = new List<UserMessageAttachment>()); }
            protected set { _userMessageAttachments = value; }
        }
    }
}
