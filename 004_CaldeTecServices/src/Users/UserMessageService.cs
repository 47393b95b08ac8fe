/*
 * Manages user messages, the per-receiver recipient rows that link each message to its readers,
 * and message attachments, each through its own repository. Message inserts, updates and deletes
 * clear every cache entry under the shared key prefix, and GetUserMessageById reads through that
 * cache; recipient and attachment operations bypass it. SendMessage inserts the message first and
 * then uses its Id for one recipient row per receiver id that resolves to a user. The inbox query
 * starts from recipient rows and the outbox query from messages by sender. Bulk deletion only
 * stamps deletion dates, either through a stored procedure or a LINQ loop.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CaldeTec.Services.Users
{
    public class UserMessageService : IUserMessageService
    {
        #region Constants

        /// <summary>
        /// Per-message cache key template; id 42 formats to "TMS.UserMessage.id-42", which begins
        /// with UM_PATTERN_KEY, so a pattern removal also clears it.
        /// </summary>
        private const string UM_BY_ID_KEY = "TMS.UserMessage.id-{0}";
        /// <summary>
        /// Prefix shared by every key this service caches; RemoveByPattern with it drops all cached
        /// messages at once rather than just the one that changed.
        /// </summary>
        private const string UM_PATTERN_KEY = "TMS.UserMessage.";

        #endregion

        #region Fields

        private readonly IRepository<UserMessage> _userMessageRepository;
        private readonly IRepository<UserMessageRecipient> _userMessageRecipientRepository;
        private readonly IRepository<UserMessageAttachment> _userMessageAttachmentRepository;
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Used both to create database parameters and to report whether stored procedures can be
        /// used at all.
        /// </summary>
        private readonly IDataProvider _dataProvider;
        /// <summary>
        /// Runs the raw stored-procedure call in DeleteUserMessagesByIds; the repositories handle
        /// everything else.
        /// </summary>
        private readonly IDbContext _dbContext;
        private readonly IUserService _userService;
        /// <summary>
        /// Supplies UseStoredProceduresIfSupported, which must be true together with provider
        /// support to take the stored-procedure path.
        /// </summary>
        private readonly CommonSettings _commonSettings;

        #endregion

        #region Ctor

        public UserMessageService(IRepository<UserMessage> userMessageRepository,
            IRepository<UserMessageRecipient> userMessageRecipientRepository,
            IRepository<UserMessageAttachment> userMessageAttachmentRepository,
            ICacheManager cacheManager,
            IDataProvider dataProvider, IDbContext dbContext,
            IUserService userService,
            CommonSettings commonSettings)
        {
            _userMessageRepository = userMessageRepository;
            _userMessageRecipientRepository = userMessageRecipientRepository;
            _userMessageAttachmentRepository = userMessageAttachmentRepository;
            _cacheManager = cacheManager;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
            _userService = userService;
            _commonSettings = commonSettings;
        }

        #endregion

        #region Methods

        #region User Messages

        /// <summary>
        /// Inserts a user message
        /// </summary>
        /// <param name="userMessage">User message</param>
        public void InsertUserMessage(UserMessage userMessage)
        {
            // Rejects null before it reaches the repository or the cache.
            if (userMessage == null)
                throw new ArgumentNullException("userMessage");

            _userMessageRepository.Insert(userMessage);

            // Clears every cached message so a later GetUserMessageById cannot return an entry
            // from before this write.
            _cacheManager.RemoveByPattern(UM_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a user message
        /// </summary>
        /// <param name="userMessage">User message</param>
        public void UpdateUserMessage(UserMessage userMessage)
        {
            if (userMessage == null)
                throw new ArgumentNullException("userMessage");

            _userMessageRepository.Update(userMessage);

            // Same cache clearing as on insert, so cached copies of the updated message are
            // discarded.
            _cacheManager.RemoveByPattern(UM_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a user message
        /// </summary>
        /// <param name="userMessage">User message</param>
        public void DeleteUserMessage(UserMessage userMessage)
        {
            if (userMessage == null)
                throw new ArgumentNullException("userMessage");

            _userMessageRepository.Delete(userMessage);

            // Cache cleared after deletion so GetUserMessageById stops returning the deleted
            // message from cache.
            _cacheManager.RemoveByPattern(UM_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a user messages by ids
        /// </summary>
        /// <param name="userMessageIds">User message ids</param>
        public void DeleteUserMessagesByIds(int[] userMessageIds, int currentUserId, int deleting = 1)
        {
            // A null or empty array throws ArgumentException, unlike GetUserMessagesByIds, which
            // returns an empty list for the same input.
            if (userMessageIds == null || userMessageIds.Length == 0)
                throw new ArgumentException("userMessageIds");

            //stored procedures are enabled and supported by the database. 
            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //prepare parameters
                var pUserMessageIds = _dataProvider.GetParameter();
                // The whole id array travels as one string parameter; ids {3, 7, 12} become
                // "3,7,12".
                pUserMessageIds.ParameterName = "userMessages";
                pUserMessageIds.DbType = DbType.String;
                pUserMessageIds.Value = string.Join(",", userMessageIds);

                // The current user tells the procedure whose recipient row to mark when deleting
                // is 2.
                var pCurrentUserId = _dataProvider.GetParameter();
                pCurrentUserId.ParameterName = "currentUserId";
                pCurrentUserId.DbType = DbType.Int32;
                pCurrentUserId.Value = currentUserId;

                // The deleting mode is passed through unchanged, so the procedure receives any
                // value the caller gives, not only 1 or 2.
                var pDeleting = _dataProvider.GetParameter();
                pDeleting.ParameterName = "deleting";
                pDeleting.DbType = DbType.Int32;
                pDeleting.Value = deleting;

                //invoke stored procedure
                _dbContext.ExecuteSqlCommand("EXEC [SP_DeleteUserMessages] @userMessages, @currentUserId, @deleting",
                    false, 600, pUserMessageIds, pCurrentUserId, pDeleting);
            }
            else
            {
                //stored procedures aren't supported. Use LINQ

                foreach (var userMessage in _userMessageRepository.Table.Where(x => userMessageIds.Contains(x.Id)).ToList())
                {
                    // Mode 1 marks the message deleted by its sender, mode 2 marks only the
                    // current user's recipient row, and any other value behaves like mode 1. Ids
                    // with no matching message are skipped without error, because the query
                    // returns only existing rows.
                    switch (deleting)
                    {
                        case 1:
                            // A sender deletion date hides the message from every receiver,
                            // because GetUserInbox only returns messages whose
                            // MessageDeletedBySenderDate is null.
                            userMessage.MessageDeletedBySenderDate = DateTime.Now;
                            break;
                        case 2:
                            // Only the first recipient row for currentUserId is stamped; if the
                            // current user is not a recipient, nothing changes on this message.
                            var userMessageRecipient = userMessage.UserMessageRecipients.
                                FirstOrDefault(x => x.ReceiverUserId == currentUserId);
                            if (userMessageRecipient != null)
                                userMessageRecipient.MessageDeletedByReceiverDate = DateTime.Now;
                            break;
                        default:
                            // Unknown modes fall back to sender deletion; for example, deleting =
                            // 0 stamps MessageDeletedBySenderDate just as 1 does.
                            userMessage.MessageDeletedBySenderDate = DateTime.Now;
                            break;
                    }
                    // Update runs for every loaded message, including mode 2, where the change
                    // sits on a recipient row reached through the message.
                    _userMessageRepository.Update(userMessage);
                }
            }
        }

        /// <summary>
        /// Gets a user message by id
        /// </summary>
        /// <param name="userMessageId">User message id</param>
        /// <returns>User message</returns>
        public UserMessage GetUserMessageById(int userMessageId)
        {
            // Ids of zero or below return null without touching the cache or the database.
            if (userMessageId <= 0)
                return null;

            // For id 42 the key is "TMS.UserMessage.id-42"; the same key is read and filled here.
            string key = string.Format(UM_BY_ID_KEY, userMessageId);
            // On a cache miss the loader fetches the message from the repository and its result is
            // stored under the key; any message insert, update or delete here clears it again.
            return _cacheManager.Get(key, () =>
            {
                return _userMessageRepository.GetById(userMessageId);
            });
        }

        /// <summary>
        /// Get user messages by identifiers
        /// </summary>
        /// <param name="userMessageIds">User message identifiers</param>
        /// <returns>User messages</returns>
        public IList<UserMessage> GetUserMessagesByIds(int[] userMessageIds)
        {
            // Null or empty input yields an empty list instead of an exception.
            if (userMessageIds == null || userMessageIds.Length == 0)
                return new List<UserMessage>();

            // Returns only ids that exist, so the result can be shorter than the input; no
            // ordering is applied, so it need not follow the array order.
            return _userMessageRepository.Table.Where(x => userMessageIds.Contains(x.Id)).ToList();
        }

        /// <summary>
        /// Gets all user messages (received)
        /// </summary>
        /// <param name="receiverUserId">Receiver user identifier</param>
        /// <param name="transportRequestBiddingId">TransportRequestBiddingId to filter</param>
        /// <param name="transportRequestId">TransportRequestId to filter</param>
        /// <param name="transportOrderId">TransportOrderId to filter</param>
        /// <param name="transportRequestFaqId">TransportRequestFaqId to filter</param>
        /// <param name="transportOrderAttachmentId">TransportOrderAttachmentId to filter</param>
        /// <param name="parentUserMessageId">Parent user message identifier</param>
        /// <param name="messageDateFrom">Message date to filter</param>
        /// <param name="messageDateTo">Message date to filter</param>
        /// <param name="seenByReceiver">Is message seen by receiver flag to filter (null - load all records)</param>
        /// <param name="isSystemMessage">Is message system flag to filter(null - load all records)</param>
        /// <param name="deletedByReceiver">Is is deleted by user flag to filter (null - load all records)</param>
        /// <param name="searchString">Search string</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>User message collection</returns>
        public IPagedList<UserMessage> GetUserInbox(int receiverUserId,
            int? transportRequestBiddingId = null,
            int? transportRequestId = null, int? transportOrderId = null, int? transportRequestFaqId = null,
            int? transportOrderAttachmentId = null,
            int? parentUserMessageId = null, DateTime? messageDateFrom = null,
            DateTime? messageDateTo = null, bool? seenByReceiver = null, bool? isSystemMessage = null,
            bool? deletedByReceiver = null, string searchString = null, bool isKmDifferenceRequest = false, bool isTransportOrderRequest = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The inbox is built from recipient rows, so each row for this receiver yields its
            // message; messages deleted by their sender are excluded even when deletedByReceiver
            // is false or null.
            var query = _userMessageRecipientRepository.Table.Where(
                x => x.ReceiverUserId == receiverUserId && x.UserMessage.MessageDeletedBySenderDate == null);

            // true keeps only rows the receiver deleted, false only rows not deleted, and null
            // keeps both.
            if (deletedByReceiver.HasValue)
                query = query.Where(x => x.MessageDeletedByReceiverDate.HasValue == deletedByReceiver.Value);

            // Link filters apply only to positive ids; transportRequestBiddingId = 0 or null
            // leaves the query unfiltered by bidding.
            if (transportRequestBiddingId.HasValue && transportRequestBiddingId.Value > 0)
                query = query.Where(x => x.UserMessage.TransportRequestBiddingId == transportRequestBiddingId);

            if (transportRequestId.HasValue && transportRequestId.Value > 0)
                query = query.Where(x => x.UserMessage.TransportRequestId == transportRequestId);

            if (transportOrderId.HasValue && transportOrderId.Value > 0)
                query = query.Where(x => x.UserMessage.TransportOrderId == transportOrderId);

            if (transportRequestFaqId.HasValue && transportRequestFaqId.Value > 0)
                query = query.Where(x => x.UserMessage.TransportRequestFaqId == transportRequestFaqId);

            if (transportOrderAttachmentId.HasValue && transportOrderAttachmentId.Value > 0)
                query = query.Where(x => x.UserMessage.TransportOrderAttachmentId == transportOrderAttachmentId);

            if (parentUserMessageId.HasValue && parentUserMessageId.Value > 0)
                query = query.Where(x => x.UserMessage.ParentUserMessageId == parentUserMessageId);

            // Date bounds are inclusive on both ends and can be used separately.
            if (messageDateFrom != null)
                query = query.Where(x => x.UserMessage.MessageDate >= messageDateFrom);

            if (messageDateTo != null)
                query = query.Where(x => x.UserMessage.MessageDate <= messageDateTo);

            // Seen state comes from the recipient row's MessageSeenByReceiverDate, so it is per
            // receiver, not per message.
            if (seenByReceiver != null)
                query = query.Where(x => x.MessageSeenByReceiverDate.HasValue == seenByReceiver.Value);

            if (isSystemMessage.HasValue)
                query = query.Where(x => x.UserMessage.IsSystemMessage == isSystemMessage.Value);

            // These two flags can only narrow the result: false means no filter, not "exclude such
            // requests".
            if (isKmDifferenceRequest)
                query = query.Where(x => x.UserMessage.IsKmDifferenceRequest == isKmDifferenceRequest);

            if (isTransportOrderRequest)
                query = query.Where(x => x.UserMessage.IsTransportOrderRequest == isTransportOrderRequest);

            // Whitespace-only search is ignored; otherwise a match in the subject, the body, or
            // the sender's first or last name is enough.
            if (!string.IsNullOrWhiteSpace(searchString))
                query = query.Where(x =>
                             x.UserMessage.MessageSubject.Contains(searchString)
                             || x.UserMessage.MessageBody.Contains(searchString)
                             || x.UserMessage.SenderUser.FirstName.Contains(searchString)
                             || x.UserMessage.SenderUser.LastName.Contains(searchString));
            // Projects recipient rows to their messages, newest first, and pages them; with the
            // default pageIndex 0 and pageSize int.MaxValue the paged list is asked for everything
            // at once.
            var list =
                new PagedList<UserMessage>(query.Select(x => x.UserMessage).OrderByDescending(x => x.MessageDate),
                    pageIndex, pageSize);

            return list;
        }

        /// <summary>
        /// Gets all user messages (sent)
        /// </summary>
        /// <param name="senderUserId">Sender user identifier</param>
        /// <param name="transportRequestBiddingId">TransportRequestBiddingId to filter</param>
        /// <param name="transportRequestId">TransportRequestId to filter</param>
        /// <param name="transportOrderId">TransportOrderId to filter</param>
        /// <param name="transportRequestFaqId">TransportRequestFaqId to filter</param>
        /// <param name="transportOrderAttachmentId">TransportOrderAttachmentId to filter</param>
        /// <param name="parentUserMessageId">Parent user message identifier</param>
        /// <param name="messageDateFrom">Message date to filter</param>
        /// <param name="messageDateTo">Message date to filter</param>
        /// <param name="isSystemMessage">Is message system flag to filter (null - load all records)</param>
        /// <param name="deletedBySender">Is is deleted by user flag to filter (null - load all records)</param>
        /// <param name="searchString">Search string</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>User message collection</returns>
        public IPagedList<UserMessage> GetUserOutbox(int senderUserId,
            int? transportRequestBiddingId = null,
            int? transportRequestId = null, int? transportOrderId = null, int? transportRequestFaqId = null,
            int? transportOrderAttachmentId = null,
            int? parentUserMessageId = null, DateTime? messageDateFrom = null,
            DateTime? messageDateTo = null, bool? isSystemMessage = null, bool? deletedBySender = null,
            string searchString = null, bool isKmDifferenceRequest = false, bool isTransportOrderRequest = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The outbox starts from messages by this sender; unlike the inbox, sender-deleted
            // messages are included unless deletedBySender is given.
            var query = _userMessageRepository.Table.Where(
                x => x.SenderUserId == senderUserId);

            if (transportRequestBiddingId.HasValue && transportRequestBiddingId.Value > 0)
                query = query.Where(x => x.TransportRequestBiddingId == transportRequestBiddingId);

            if (transportRequestId.HasValue && transportRequestId.Value > 0)
                query = query.Where(x => x.TransportRequestId == transportRequestId);

            if (transportOrderId.HasValue && transportOrderId.Value > 0)
                query = query.Where(x => x.TransportOrderId == transportOrderId);

            if (transportRequestFaqId.HasValue && transportRequestFaqId.Value > 0)
                query = query.Where(x => x.TransportRequestFaqId == transportRequestFaqId);

            if (transportOrderAttachmentId.HasValue && transportOrderAttachmentId.Value > 0)
                query = query.Where(x => x.TransportOrderAttachmentId == transportOrderAttachmentId);

            // Filters on a parent message id, so positive values return only messages whose
            // ParentUserMessageId equals it.
            if (parentUserMessageId.HasValue && parentUserMessageId.Value > 0)
                query = query.Where(x => x.ParentUserMessageId == parentUserMessageId);

            if (messageDateFrom != null)
                query = query.Where(x => x.MessageDate >= messageDateFrom);

            if (messageDateTo != null)
                query = query.Where(x => x.MessageDate <= messageDateTo);

            // Compared as a nullable bool after the null check, so true or false keeps only
            // matching messages.
            if (isSystemMessage != null)
                query = query.Where(x => x.IsSystemMessage == isSystemMessage);

            // true keeps only messages the sender deleted, false only those not deleted; receiver
            // deletions on recipient rows play no part here.
            if (deletedBySender.HasValue)
                query = query.Where(x => x.MessageDeletedBySenderDate.HasValue == deletedBySender.Value);

            // Outbox search covers subject and body only; sender names are not searched, since
            // every row has the same sender.
            if (!string.IsNullOrWhiteSpace(searchString))
                query = query.Where(x => x.MessageSubject.Contains(searchString) || x.MessageBody.Contains(searchString));

            if (isKmDifferenceRequest)
                query = query.Where(x => x.IsKmDifferenceRequest == isKmDifferenceRequest);

            if (isTransportOrderRequest)
                query = query.Where(x => x.IsTransportOrderRequest == isTransportOrderRequest);

            // Ordered newest first before paging, matching the inbox order.
            var list =
                new PagedList<UserMessage>(query.OrderByDescending(x => x.MessageDate), pageIndex, pageSize);

            return list;
        }

        /// <summary>
        /// Send user message
        /// </summary>
        /// <param name="messageSubject">Message subject></param>
        /// <param name="messageBody">Message body></param>
        /// <param name="senderUserId">Sender user identifier</param>
        /// <param name="receiverUserIds">Receiver user identifiers collection</param>
        /// <param name="isSystemMessage">Is message system flag</param>
        /// <param name="isTicket">Is message Ticket flag</param>
        /// <param name="transportRequestBiddingId">Transport Request bidding Id</param>
        /// <param name="transportRequestId">TransportRequestId</param>
        /// <param name="transportOrderId">TransportOrderId</param>
        /// <param name="transportRequestFaqId">TransportRequestFaqId</param>
        /// <param name="transportOrderAttachmentId">TransportOrderAttachmentId</param>
        /// <param name="ticketId">TicketId</param>
        /// <returns>Message</returns>
        public UserMessage SendMessage(string messageSubject, string messageBody, int senderUserId, int[] receiverUserIds,
            bool isSystemMessage = true, bool isTicket = false, int? transportRequestBiddingId = null,
            int? transportRequestId = null, int? transportOrderId = null,
            int? transportRequestFaqId = null, int? transportOrderAttachmentId = null,
            int? ticketId = null, bool isKmDifferenceRequest = false, bool isTransportOrderRequest = false)
        {
            // MessageDate takes the local server time; isSystemMessage defaults to true, so
            // callers must pass false for ordinary user messages.
            var message =
               new UserMessage()
               {
                   SenderUserId = senderUserId,
                   MessageSubject = messageSubject,
                   MessageBody = messageBody,
                   TransportRequestId = transportRequestId,
                   TransportRequestBiddingId = transportRequestBiddingId,
                   TransportOrderId = transportOrderId,
                   TransportRequestFaqId = transportRequestFaqId,
                   TransportOrderAttachmentId = transportOrderAttachmentId,
                   TicketId = ticketId,
                   MessageDate = DateTime.Now,
                   IsSystemMessage = isSystemMessage,
                   IsTicket = isTicket,
                   IsTransportOrderRequest = isTransportOrderRequest,
                   IsKmDifferenceRequest = isKmDifferenceRequest
               };

            // The message is inserted before any recipient is built, because each recipient row
            // takes message.Id from the inserted message; this also clears the message cache.
            InsertUserMessage(message);

            var messageRecipientsList = new List<UserMessageRecipient>();

            // Duplicate receiver ids are not collapsed: {4, 4} produces two recipient rows for
            // user 4.
            for (var i = 0; i < receiverUserIds.Length; i++)
            {
                // Ids that do not resolve to a user are skipped silently, and each id costs one
                // user lookup.
                if (_userService.GetUserById(receiverUserIds[i]) == null)
                    continue;

                var messageRecipient =
                    new UserMessageRecipient()
                    {
                        UserMessageId = message.Id,
                        ReceiverUserId = receiverUserIds[i]
                    };

                messageRecipientsList.Add(messageRecipient);
            }

            // With no valid receivers the message stays saved without recipients, and the list
            // insert is skipped because InsertUserMessageRecipients throws on an empty list.
            if (messageRecipientsList.Count > 0)
                InsertUserMessageRecipients(messageRecipientsList);

            // The returned message is the inserted instance, so callers can read its Id, for
            // example to add attachments.
            return message;
        }
        #endregion

        #region User Messages Recipients

        /// <summary>
        /// Inserts a user message recipient
        /// </summary>
        /// <param name="userMessageRecipientList">User message recipient list</param>
        public void InsertUserMessageRecipients(List<UserMessageRecipient> userMessageRecipientList)
        {
            // Both a null and an empty list throw ArgumentNullException with the parameter name
            // "userMessageRecipient".
            if (userMessageRecipientList == null || userMessageRecipientList.Count <= 0)
                throw new ArgumentNullException("userMessageRecipient");

            // Inserts the whole list in one repository call rather than one call per recipient.
            _userMessageRecipientRepository.Insert(userMessageRecipientList);
        }

        /// <summary>
        /// Inserts a user message recipient
        /// </summary>
        /// <param name="userMessageRecipient">User message recipient</param>
        public void InsertUserMessageRecipient(UserMessageRecipient userMessageRecipient)
        {
            if (userMessageRecipient == null)
                throw new ArgumentNullException("userMessageRecipient");

            // Recipient writes leave the message cache untouched.
            _userMessageRecipientRepository.Insert(userMessageRecipient);
        }

        /// <summary>
        /// Updates a user message recipient
        /// </summary>
        /// <param name="userMessageRecipient">User message</param>
        public void UpdateUserMessageRecipient(UserMessageRecipient userMessageRecipient)
        {
            if (userMessageRecipient == null)
                throw new ArgumentNullException("userMessageRecipient");

            _userMessageRecipientRepository.Update(userMessageRecipient);
        }

        /// <summary>
        /// Deletes a user message recipient
        /// </summary>
        /// <param name="userMessageRecipient">User message recipient</param>
        public void DeleteUserMessageRecipient(UserMessageRecipient userMessageRecipient)
        {
            if (userMessageRecipient == null)
                throw new ArgumentNullException("userMessageRecipient");

            _userMessageRecipientRepository.Delete(userMessageRecipient);
        }

        /// <summary>
        /// Gets a user message recipient by id
        /// </summary>
        /// <param name="userMessageRecipientId">User message recipient id</param>
        /// <returns>User message recipient</returns>
        public UserMessageRecipient GetUserMessageRecipientById(int userMessageRecipientId)
        {
            // Non-positive ids return null; recipient lookups go straight to the repository and
            // are never cached.
            if (userMessageRecipientId <= 0)
                return null;

            return _userMessageRecipientRepository.GetById(userMessageRecipientId);
        }

        #endregion

        #region User Messages Attachments

        /// <summary>
        /// Inserts a user message attachment
        /// </summary>
        /// <param name="userMessageAttachment">User message attachment</param>
        public void InsertUserMessageAttachment(UserMessageAttachment userMessageAttachment)
        {
            if (userMessageAttachment == null)
                throw new ArgumentNullException("userMessageAttachment");

            // Attachment writes, like recipient writes, do not clear the message cache.
            _userMessageAttachmentRepository.Insert(userMessageAttachment);
        }

        /// <summary>
        /// Updates a user message attachment
        /// </summary>
        /// <param name="userMessageAttachment">User message</param>
        public void UpdateUserMessageAttachment(UserMessageAttachment userMessageAttachment)
        {
            if (userMessageAttachment == null)
                throw new ArgumentNullException("userMessageAttachment");

            _userMessageAttachmentRepository.Update(userMessageAttachment);
        }

        /// <summary>
        /// Deletes a user message attachment
        /// </summary>
        /// <param name="userMessageAttachment">User message attachment</param>
        public void DeleteUserMessageAttachment(UserMessageAttachment userMessageAttachment)
        {
            if (userMessageAttachment == null)
                throw new ArgumentNullException("userMessageAttachment");

            _userMessageAttachmentRepository.Delete(userMessageAttachment);
        }

        /// <summary>
        /// Gets a user message attachment by id
        /// </summary>
        /// <param name="userMessageAttachmentId">User message attachment id</param>
        /// <returns>User message recipient</returns>
        public UserMessageAttachment GetUserMessageAttachmentById(int userMessageAttachmentId)
        {
            // Non-positive ids return null without querying; other ids are read from the
            // repository uncached.
            if (userMessageAttachmentId <= 0)
                return null;

            return _userMessageAttachmentRepository.GetById(userMessageAttachmentId);
        }

        #endregion

        #endregion
    }

}
