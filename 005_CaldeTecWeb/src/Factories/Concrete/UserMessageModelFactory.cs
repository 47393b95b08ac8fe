/*
 * Fills the view models of the internal messaging pages from the message, user, transport,
 * document and picture services. PrepareUserMessageListModel counts unread inbox messages and
 * builds one filter entry for each distinct bidding, request or order found in the chosen box.
 * PrepareUserMessageModel copies display text from a stored message. Unless the call is for a list
 * row, it also builds the recipient and attachment models and the select lists for composing, and
 * calls PrepareUserMessageRecipientModel once for each recipient. Pictures and initials for
 * senders and receivers all come from GetProfileImageOrLetter. The work context's current user
 * decides whose boxes are read, who is left out of the receivers and which company's records are
 * offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Media;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.UserMessages;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Builds the user message (internal mail) models: the inbox and outbox list page, message
    /// rows, the message page and the compose and reply forms.
    /// </summary>
    public class UserMessageModelFactory : IUserMessageModelFactory
    {
        #region Fields

        private readonly IUserMessageService _userMessageService;
        private readonly IUserService _userService;
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IDocumentService _documentService;
        private readonly IPictureService _pictureService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services. The factory keeps no state between calls, so each
        /// result depends only on the arguments and on the work context's current user at call
        /// time.
        /// </summary>
        public UserMessageModelFactory(IUserMessageService userMessageService,
            IUserService userService,
            ITransportRequestService transportRequestService,
            ITransportRequestBiddingService transportRequestBiddingService,
            ITransportOrderService transportOrderService,
            IDocumentService documentService,
            IPictureService pictureService,
            IWorkContext workContext)
        {
            _userMessageService = userMessageService;
            _userService = userService;
            _transportRequestService = transportRequestService;
            _transportRequestBiddingService = transportRequestBiddingService;
            _transportOrderService = transportOrderService;
            _documentService = documentService;
            _pictureService = pictureService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Profile picture URL of the user, or the upper-case first letter of the name when the
        /// user has no picture.
        /// </summary>
        protected virtual string GetProfileImageOrLetter(User user, out bool hasImage)
        {
            // A user with a ProfilePictureId gets the picture URL and hasImage true. A null user,
            // or one without a picture, falls through to the initial.
            hasImage = user != null && user.ProfilePictureId.HasValue;
            if (hasImage)
                return _pictureService.GetPictureUrl(user.ProfilePicture);

            var name = user != null ? user.GetFullName() : null;
            // The name is trimmed before its first character is taken, so "  anna smith" yields
            // "A". A null user or a blank name yields an empty string, and hasImage stays false.
            return string.IsNullOrWhiteSpace(name) ? string.Empty : name.Trim().Substring(0, 1).ToUpperInvariant();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts the unread inbox messages and lists the biddings, requests and orders the
        /// messages of the box (inbox or sent box) are about, for the group filters.
        /// </summary>
        public virtual void PrepareUserMessageListModel(UserMessageListModel model, bool isInbox = true)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // CurrentUser is dereferenced directly, so a signed-in user is a precondition for
            // every query below.
            var userId = _workContext.CurrentUser.Id;

            // Only TotalCount is read, so the unread count covers unseen, undeleted received
            // messages and is the same whether the inbox or the sent box is shown.
            model.UnreadMessageCount = _userMessageService.GetUserInbox(userId, seenByReceiver: false, deletedByReceiver: false).TotalCount;

            // Deleted messages are excluded from the side being shown: copies the user deleted as
            // receiver for the inbox, and messages the user deleted as sender for the outbox.
            var messages = isInbox
                ? _userMessageService.GetUserInbox(userId, deletedByReceiver: false)
                : _userMessageService.GetUserOutbox(userId, deletedBySender: false);

            // Messages are grouped by bidding id and labelled with the first message's bidding
            // company. Three messages about one bidding therefore give one filter item whose Value
            // is that id.
            model.TransportRequestBiddingGroups = messages.Where(x => x.TransportRequestBidding != null)
                .GroupBy(x => x.TransportRequestBiddingId)
                .Select(g => new SelectListItem { Value = g.Key.ToString(), Text = g.First().TransportRequestBidding.BiddingCompany.CompanyName })
                .ToList();
            // Same pattern, keyed by request id and labelled with the request number. Messages
            // without a loaded request are skipped.
            model.TransportRequestGroups = messages.Where(x => x.TransportRequest != null)
                .GroupBy(x => x.TransportRequestId)
                .Select(g => new SelectListItem { Value = g.Key.ToString(), Text = g.First().TransportRequest.TransportRequestNumber })
                .ToList();
            // Same pattern for orders, labelled with the order number.
            model.TransportOrderGroups = messages.Where(x => x.TransportOrder != null)
                .GroupBy(x => x.TransportOrderId)
                .Select(g => new SelectListItem { Value = g.Key.ToString(), Text = g.First().TransportOrder.TransportOrderNumber })
                .ToList();
        }

        /// <summary>
        /// Fills the display fields from the message (when given). Unless redirect is set (a list
        /// row), also fills the select lists of the compose form; knockoutTemplate also prepares
        /// the attachment template of the reply form.
        /// </summary>
        public virtual void PrepareUserMessageModel(UserMessageModel model, UserMessage message, bool knockoutTemplate = false, bool redirect = false)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // With a null message, only the form lists below are filled, as for a blank compose
            // form.
            if (message != null)
            {
                bool hasImage;
                model.SenderUserFullName = message.SenderUser != null ? message.SenderUser.GetFullName() : string.Empty;
                model.SenderUserProfileImageOrLetter = GetProfileImageOrLetter(message.SenderUser, out hasImage);
                model.SenderUserHasProfileImage = hasImage;

                // Recipients are sorted by Id, so the single receiver shown is the recipient row
                // with the lowest Id.
                var recipients = message.UserMessageRecipients.OrderBy(x => x.Id).ToList();
                // Rows without a loaded user are skipped in the joined text, which reads like "Ann
                // Lee, Bo Tan".
                model.ReceiverUserFullNames = string.Join(", ", recipients.Where(x => x.ReceiverUser != null).Select(x => x.ReceiverUser.GetFullName()));
                // If the lowest-Id row has no user, firstReceiver is null even when later rows
                // have one, and the name and initial come out empty.
                var firstReceiver = recipients.Select(x => x.ReceiverUser).FirstOrDefault();
                model.ReceiverUserFullName = firstReceiver != null ? firstReceiver.GetFullName() : string.Empty;
                model.ReceiverUserProfileImageOrLetter = GetProfileImageOrLetter(firstReceiver, out hasImage);
                model.ReceiverUserHasProfileImage = hasImage;

                // The list shows the start of the body as plain text.
                var body = System.Text.RegularExpressions.Regex.Replace(message.MessageBody ?? string.Empty, "<[^>]*>", " ").Trim();
                // Tags become spaces before trimming, so "<p>Hi</p>" gives "Hi". A 150-character
                // text is cut to its first 100 characters plus "...", 103 characters in all.
                model.MessageContentForList = body.Length > 100 ? body.Substring(0, 100) + "..." : body;

                // "G" gives the culture's general date with long time for display. "s" gives the
                // culture-independent sortable yyyy-MM-ddTHH:mm:ss form.
                model.MessageDateFormatted = message.MessageDate.ToString("G");
                model.MessageDateRelativeFormat = message.MessageDate.ToString("s");
                model.TransportRequestNumber = message.TransportRequest != null ? message.TransportRequest.TransportRequestNumber : string.Empty;
                model.TransportOrderNumber = message.TransportOrder != null ? message.TransportOrder.TransportOrderNumber : string.Empty;
                model.ParentUserMessageSubject = message.ParentMessage != null ? message.ParentMessage.MessageSubject : string.Empty;

                // List rows (redirect) skip the recipient and attachment models, which would cost
                // one user lookup per recipient and one URL per attachment.
                if (!redirect)
                {
                    // Each recipient model is completed by PrepareUserMessageRecipientModel, which
                    // loads the receiver by id rather than using the loaded navigation property.
                    model.UserMessageRecipientsModel = recipients.Select(x =>
                    {
                        var recipientModel = new UserMessageRecipientModel
                        {
                            Id = x.Id,
                            UserMessageId = x.UserMessageId,
                            ReceiverUserId = x.ReceiverUserId,
                            MessageSeenByReceiverDate = x.MessageSeenByReceiverDate,
                            MessageDeletedByReceiverDate = x.MessageDeletedByReceiverDate
                        };
                        PrepareUserMessageRecipientModel(recipientModel);
                        return recipientModel;
                    }).ToList();

                    // Each attachment gets its URL from the document service. The extension is
                    // empty when the document is not loaded.
                    model.UserMessageAttachmentsModel = message.UserMessageAttachments.Select(x => new UserMessageAttachmentModel
                    {
                        Id = x.Id,
                        UserMessageId = x.UserMessageId,
                        DocumentId = x.DocumentId,
                        Description = x.Description,
                        DocumentUrl = _documentService.GetDocumentUrl(x.DocumentId),
                        DocumentExtension = x.Document != null ? x.Document.FileExtension : string.Empty
                    }).ToList();
                }
            }

            // List rows end here, so the select lists below are built only for the message page
            // and the compose and reply forms.
            if (redirect)
                return;

            var currentUser = _workContext.CurrentUser;

            // Only active users are offered, and the current user is excluded so nobody can
            // address themselves. Ids already in ReceiverUserIds come back selected.
            model.AvailableReceiverUsers = _userService.GetAllUsers(showActiveUsers: true)
                .Where(x => x.Id != currentUser.Id)
                .Select(x => new SelectListItem
                {
                    Value = x.Id.ToString(),
                    Text = x.Company != null ? string.Format("{0} ({1})", x.GetFullName(), x.Company.CompanyName) : x.GetFullName(),
                    Selected = model.ReceiverUserIds != null && model.ReceiverUserIds.Contains(x.Id)
                }).ToList();

            // Requests, biddings and orders are offered only to users who belong to a company. For
            // other users these lists keep whatever value the model already had.
            if (currentUser.CompanyId.HasValue)
            {
                var companyId = currentUser.CompanyId.Value;

                model.AvailableTransportRequests = _transportRequestService.GetAllTransportRequests(ownerCompanyId: companyId)
                    .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.TransportRequestNumber, Selected = model.TransportRequestId == x.Id })
                    .ToList();
                // A bidding is labelled with its request's number, or with its own id when the
                // request is not loaded.
                model.AvailableTransportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(biddingCompanyId: companyId)
                    .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.TransportRequest != null ? x.TransportRequest.TransportRequestNumber : x.Id.ToString(), Selected = model.TransportRequestBiddingId == x.Id })
                    .ToList();
                model.AvailableTransportOrders = _transportOrderService.GetAllTransportOrders(contractorCompanyId: companyId)
                    .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.TransportOrderNumber, Selected = model.TransportOrderId == x.Id })
                    .ToList();
            }

            // A template call always gets a fresh, empty attachment model. Otherwise an existing
            // one, such as a posted value, is kept, and a new one is created only when it is
            // missing.
            if (knockoutTemplate || model.NewUserMessageAttachmentModel == null)
                model.NewUserMessageAttachmentModel = new UserMessageAttachmentModel();
        }

        /// <summary>
        /// Fills the receiver's name and picture (or initial).
        /// </summary>
        public virtual void PrepareUserMessageRecipientModel(UserMessageRecipientModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // A recipient with no ReceiverUserId, or with an id that finds no user, gets an empty
            // name, an empty initial and hasImage false.
            var receiver = model.ReceiverUserId.HasValue ? _userService.GetUserById(model.ReceiverUserId.Value) : null;
            bool hasImage;
            model.ReceiverUserFullName = receiver != null ? receiver.GetFullName() : string.Empty;
            model.ReceiverUserProfileImageOrLetter = GetProfileImageOrLetter(receiver, out hasImage);
            model.ReceiverUserHasProfileImage = hasImage;
        }

        #endregion
    }
}
