/*
 * Contract for messaging between users: writing, reading and bulk-deleting messages, and listing a
 * user's inbox and outbox with optional links to transport requests, biddings, orders, FAQs and
 * attachments. It also covers sending one message to many receivers. Recipients and attachments
 * have their own insert, update, delete and lookup members in separate regions.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Users
{
    public interface IUserMessageService
    {
        #region User messages

        void InsertUserMessage(UserMessage userMessage);
        void UpdateUserMessage(UserMessage userMessage);
        void DeleteUserMessage(UserMessage userMessage);
        /// <summary>
        /// Bulk deletion by id also requires currentUserId, so the caller must pass the acting user
        /// along with the ids.
        /// </summary>
        void DeleteUserMessagesByIds(int[] userMessageIds, int currentUserId, int deleting = 1);
        UserMessage GetUserMessageById(int userMessageId);
        IList<UserMessage> GetUserMessagesByIds(int[] userMessageIds);

        /// <summary>
        /// Inbox and outbox take the same link filters, date range and search string. Only the
        /// inbox has seenByReceiver and deletedByReceiver, while the outbox has deletedBySender
        /// instead.
        /// </summary>
        IPagedList<UserMessage> GetUserInbox(int receiverUserId,
            int? transportRequestBiddingId = null, int? transportRequestId = null, int? transportOrderId = null, int? transportRequestFaqId = null, int? transportOrderAttachmentId = null,
            int? parentUserMessageId = null,
            DateTime? messageDateFrom = null, DateTime? messageDateTo = null, bool? seenByReceiver = null, bool? isSystemMessage = null, bool? deletedByReceiver = null, string searchString = null,
            bool isKmDifferenceRequest = false, bool isTransportOrderRequest = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        IPagedList<UserMessage> GetUserOutbox(int senderUserId,
            int? transportRequestBiddingId = null, int? transportRequestId = null, int? transportOrderId = null, int? transportRequestFaqId = null, int? transportOrderAttachmentId = null,
            int? parentUserMessageId = null,
            DateTime? messageDateFrom = null, DateTime? messageDateTo = null, bool? isSystemMessage = null, bool? deletedBySender = null, string searchString = null,
            bool isKmDifferenceRequest = false, bool isTransportOrderRequest = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Takes one sender and an array of receiver ids and returns one UserMessage for the whole
        /// array. isSystemMessage defaults to true, so ordinary sends must pass false explicitly.
        /// ticketId can be given here but is not an inbox or outbox filter.
        /// </summary>
        UserMessage SendMessage(string messageSubject,
            string messageBody,
            int senderUserId, int[] receiverUserIds,
            bool isSystemMessage = true,
            bool isTicket = false,
            int? transportRequestBiddingId = null, int? transportRequestId = null, int? transportOrderId = null, int? transportRequestFaqId = null, int? transportOrderAttachmentId = null, int? ticketId = null, bool isKmDifferenceRequest = false,
            bool isTransportOrderRequest = false);

        #endregion

        #region User message reciepents

        /// <summary>
        /// UserMessageRecipient records are written and read through their own members, separately
        /// from the message itself.
        /// </summary>
        void InsertUserMessageRecipient(UserMessageRecipient userMessageRecipient);
        void UpdateUserMessageRecipient(UserMessageRecipient userMessageRecipient);
        void DeleteUserMessageRecipient(UserMessageRecipient userMessageRecipient);
        UserMessageRecipient GetUserMessageRecipientById(int userMessageRecipientId);
        #endregion

        #region User message attachments

        void InsertUserMessageAttachment(UserMessageAttachment userMessageAttachment);
        void UpdateUserMessageAttachment(UserMessageAttachment userMessageAttachment);
        void DeleteUserMessageAttachment(UserMessageAttachment userMessageAttachment);
        UserMessageAttachment GetUserMessageAttachmentById(int userMessageAttachmentId);
        #endregion
    }
}
