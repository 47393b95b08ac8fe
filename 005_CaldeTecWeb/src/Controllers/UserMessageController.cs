/*
 * Serves the signed-in user's messaging pages and AJAX endpoints: inbox and sent-items grids,
 * viewing, composing and replying, seen-state toggles, deletion, attachment previews, feedback to
 * administrators and header counters. Every query is scoped to the current user taken from the
 * work context. Entities are mapped to UserMessageModel and then filled in by the model factory
 * before they are rendered or serialized. Sending inserts the UserMessage first so its Id can be
 * copied into each recipient and attachment row. Attachments are accepted only for document ids
 * found in DocumentController.UploadedDocumentIds for the current session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Controllers;
using Telerik.Web.Mvc;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Web.Models.UserMessages;
using CaldeTec.Web.Models;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Media;
using CaldeTec.Services.Events;
using CaldeTec.Services.Messages;

namespace CaldeTec.Web.Controllers
{
    public class UserMessageController : BaseSystemController
    {
        private readonly IUserMessageService _userMessageService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user; its Id scopes every mailbox query, seen-state change and
        /// deletion in this controller.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IUserMessageModelFactory _userMessageFactory;
        private readonly IUserService _userService;
        private readonly IDocumentService _documentService;
        private readonly IEventPublisher _eventPublisher;
        private readonly IWorkflowMessageService _workFlowMessageService;

        public UserMessageController(IUserMessageService userMessageService,
             IUserActivityService userActivityService,
             ILocalizationService localizationService,
             IWorkContext workContext,
             IUserMessageModelFactory userMessageFactory,
             IUserService userService,
             IDocumentService documentService,
             IWorkflowMessageService workFlowMessageService,
             IEventPublisher eventPublisher)
        {
            this._userMessageService = userMessageService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._userMessageFactory = userMessageFactory;
            this._userService = userService;
            this._documentService = documentService;
            this._workFlowMessageService = workFlowMessageService;
            this._eventPublisher = eventPublisher;
        }

        #region UserMessage

        /// <summary>
        /// Sends the bare controller route to the inbox page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("Inbox");
        }

        /// <summary>
        /// Renders only the list shell; the grid rows are fetched separately by InboxList.
        /// </summary>
        public ActionResult Inbox()
        {
            var model = new UserMessageListModel();
            _userMessageFactory.PrepareUserMessageListModel(model, true);
            return View(model);
        }

        /// <summary>
        /// Telerik grid binding with custom binding: the grid's page number is 1-based and the
        /// service takes a 0-based index, so page 3 with size 20 becomes pageIndex 2. Date filters
        /// are passed as null and the seen and deleted flags as false.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult InboxList(GridCommand command, UserMessageListModel model, int? transportRequestBiddingId, int? transportRequestId, int? transportOrderId)
        {
            var messages = _userMessageService.GetUserInbox(
                receiverUserId: _workContext.CurrentUser.Id,
                transportRequestBiddingId: transportRequestBiddingId,
                transportRequestId: transportRequestId,
                transportOrderId: transportOrderId,
                searchString: model.SearchString,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, messageDateFrom: null, messageDateTo: null, seenByReceiver: false, deletedByReceiver: false);

            // Total comes from TotalCount rather than the page's row count, so the grid can
            // compute how many pages exist across the whole mailbox.
            var gridModel = new GridModel<UserMessageModel>
            {
                Data = messages.Select(x =>
                {
                    var m = x.ToModel<UserMessageModel>();
                    _userMessageFactory.PrepareUserMessageModel(m, x, knockoutTemplate: false, redirect: true);
                    return m;
                }),
                Total = messages.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Uses the same list model preparation as Inbox; rows come from SentMessagesList.
        /// </summary>
        public ActionResult SentMessages()
        {
            var model = new UserMessageListModel();
            _userMessageFactory.PrepareUserMessageListModel(model, true);
            return View(model);
        }

        /// <summary>
        /// Same 1-based to 0-based page conversion as InboxList, but queries the outbox by sender
        /// and passes deletedBySender false.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult SentMessagesList(GridCommand command, UserMessageListModel model, int? transportRequestBiddingId, int? transportRequestId, int? transportOrderId)
        {
            var messages = _userMessageService.GetUserOutbox(
                senderUserId: _workContext.CurrentUser.Id,
                transportRequestBiddingId: transportRequestBiddingId,
                transportRequestId: transportRequestId,
                transportOrderId: transportOrderId,
                searchString: model.SearchString,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, messageDateFrom: null, messageDateTo: null, deletedBySender: false);

            var gridModel = new GridModel<UserMessageModel>
            {
                Data = messages.Select(x =>
                {
                    var m = x.ToModel<UserMessageModel>();
                    _userMessageFactory.PrepareUserMessageModel(m, x, knockoutTemplate: false, redirect: true);
                    return m;
                }),
                Total = messages.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Checks run in order and every failure gives the same NotFound notification and redirect,
        /// so a missing message and one the user may not see look alike.
        /// </summary>
        public ActionResult ViewMessage(int id)
        {
            var message = _userMessageService.GetUserMessageById(id);
            if (message == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                return RedirectToAction("Inbox");
            }

            // Null when the current user is not among the recipients.
            var messageReceiver = message.UserMessageRecipients.FirstOrDefault(x => x.ReceiverUserId == _workContext.CurrentUser.Id);
            // Only a recipient or the sender gets past this point.
            if (messageReceiver == null && message.SenderUserId != _workContext.CurrentUser.Id)
            {
                ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                return RedirectToAction("Inbox");
            }

            // A recipient who has deleted their copy cannot open it. A user who is both sender and
            // recipient must pass both this check and the sender check below.
            if (messageReceiver != null)
            {
                if (messageReceiver.MessageDeletedByReceiverDate != null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                    return RedirectToAction("Inbox");
                }
            }

            if (message.SenderUserId == _workContext.CurrentUser.Id)
            {
                if (message.MessageDeletedBySenderDate != null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                    return RedirectToAction("Inbox");
                }
            }

            // The first view by a recipient stamps the seen date with local time; later views keep
            // the original stamp. A sender viewing their own message marks nothing.
            if (messageReceiver != null)
            {
                if (messageReceiver.MessageSeenByReceiverDate == null)
                {
                    messageReceiver.MessageSeenByReceiverDate = DateTime.Now;
                    _userMessageService.UpdateUserMessageRecipient(messageReceiver);
                }
            }

            var model = message.ToModel<UserMessageModel>();
            _userMessageFactory.PrepareUserMessageModel(model, message, knockoutTemplate: false, redirect: false);
            return View(model);
        }

        /// <summary>
        /// Blank form; the factory is called with no message.
        /// </summary>
        public ActionResult ComposeMessage()
        {
            var model = new UserMessageModel();
            _userMessageFactory.PrepareUserMessageModel(model, message: null, knockoutTemplate: false, redirect: false);
            return View(model);
        }

        /// <summary>
        /// Handles the form only when a value named send is posted; ValidateInput(false) turns off
        /// ASP.NET request validation so the body may contain markup.
        /// </summary>
        [HttpPost, FormValueRequired("send"), ValidateInput(false)]
        public ActionResult ComposeMessage(UserMessageModel model, FormCollection form)
        {
            if (ModelState.IsValid)
            {
                // The recipient and attachment rows below copy message.Id, so this insert has to
                // come before them.
                var message = model.ToEntity<UserMessage>();
                message.SenderUserId = _workContext.CurrentUser.Id;
                message.MessageDate = DateTime.Now;
                message.IsSystemMessage = false;
                _userMessageService.InsertUserMessage(message);

                // One recipient row per submitted id, in order; the ids are not de-duplicated
                // here.
                for (var index = 0; index < model.ReceiverUserIds.Length; index++)
                {
                    var receiver = new UserMessageRecipient()
                    {
                        UserMessageId = message.Id,
                        ReceiverUserId = model.ReceiverUserIds[index]
                    };

                    _userMessageService.InsertUserMessageRecipient(receiver);
                }

                // documentIds is a comma-separated list; for example "12,,40" splits into [12, 40]
                // because empty entries are dropped, while a non-numeric entry makes
                // Convert.ToInt32 throw a FormatException.
                string userMessageAttachmentsInput = form["documentIds"];
                if (!String.IsNullOrWhiteSpace(userMessageAttachmentsInput))
                {
                    int[] documentIds = Array.ConvertAll(userMessageAttachmentsInput.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    for (var index = 0; index < documentIds.Length; index++)
                    {
                        var document = _documentService.GetDocumentById(documentIds[index]);
                        // Ids that do not resolve to a document, or that were not uploaded in this
                        // session, are skipped without error; the document's display name becomes
                        // the attachment description.
                        if (document != null && DocumentController.UploadedDocumentIds(Session).Contains(document.Id))
                        {
                            var messageAttachment = new UserMessageAttachment()
                            {
                                UserMessageId = message.Id,
                                DocumentId = documentIds[index],
                                Description = document.DisplayName
                            };

                            _userMessageService.InsertUserMessageAttachment(messageAttachment);
                        }
                    }
                }
                
                SuccessNotification(_localizationService.GetResource("Web.UserMessages.Send.Success"), true);
                return RedirectToAction("Inbox");
            }

            // On validation failure the factory rebuilds the view data and the form is shown again
            // with the user's input and errors.
            _userMessageFactory.PrepareUserMessageModel(model, message: null, knockoutTemplate: false, redirect: false);

            return View(model);
        }

        /// <summary>
        /// Only a recipient whose copy is not deleted may reply; the sender of the message is
        /// turned away here.
        /// </summary>
        public ActionResult ReplyMessage(int id)
        {
            var replyToMessage = _userMessageService.GetUserMessageById(id);
            if (replyToMessage == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                return RedirectToAction("Inbox");
            }

            var messageReceiver = replyToMessage.UserMessageRecipients.FirstOrDefault(x => x.ReceiverUserId == _workContext.CurrentUser.Id);
            if (messageReceiver == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                return RedirectToAction("Inbox");
            }
            else if (messageReceiver != null)
            {
                if (messageReceiver.MessageDeletedByReceiverDate != null)
                {
                    ErrorNotification(_localizationService.GetResource("Web.UserMessages.NotFound"), true);
                    return RedirectToAction("Inbox");
                }
            }

            // Pre-fills the reply: it goes to the original sender, keeps the transport context ids
            // and links the parent. The subject gains a prefix, so "Delivery" becomes "Re:
            // Delivery" and replying to that gives "Re: Re: Delivery".
            var model = new UserMessageModel()
            {
                ReceiverUserIds = new int[] { replyToMessage.SenderUserId },
                TransportRequestBiddingId = replyToMessage.TransportRequestBiddingId,
                TransportRequestId = replyToMessage.TransportRequestId,
                TransportOrderId = replyToMessage.TransportOrderId,
                ParentUserMessageId = id,
                MessageSubject = string.Format("Re: {0}", replyToMessage.MessageSubject)
            };
            _userMessageFactory.PrepareUserMessageModel(model, replyToMessage, knockoutTemplate: true, redirect: false);

            return View(model);
        }

        [HttpPost, FormValueRequired("send"), ValidateInput(false)]
        public ActionResult ReplyMessage(UserMessageModel model, FormCollection form)
        {
            // Mapped before the validity check so the failure path below can hand this entity to
            // the factory.
            var message = model.ToEntity<UserMessage>();

            if (ModelState.IsValid)
            {
                // Id is cleared so any Id bound from the posted model is not carried into the new
                // row.
                message.Id = 0;
                message.SenderUserId = _workContext.CurrentUser.Id;
                message.ParentUserMessageId = model.ParentUserMessageId;
                message.MessageDate = DateTime.Now;
                message.IsSystemMessage = false;

                _userMessageService.InsertUserMessage(message);

                // Same recipient loop as ComposeMessage: one row per id, all pointing at the new
                // message's Id.
                for (var index = 0; index < model.ReceiverUserIds.Length; index++)
                {
                    var receiver = new UserMessageRecipient()
                    {
                        UserMessageId = message.Id,
                        ReceiverUserId = model.ReceiverUserIds[index]
                    };

                    _userMessageService.InsertUserMessageRecipient(receiver);
                }

                // Same comma-separated parsing and session check as ComposeMessage; unparsable ids
                // throw and unknown or foreign ids are skipped.
                string userMessageAttachmentsInput = form["documentIds"];
                if (!String.IsNullOrWhiteSpace(userMessageAttachmentsInput))
                {
                    int[] documentIds = Array.ConvertAll(userMessageAttachmentsInput.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    for (var index = 0; index < documentIds.Length; index++)
                    {
                        var document = _documentService.GetDocumentById(documentIds[index]);
                        if (document != null && DocumentController.UploadedDocumentIds(Session).Contains(document.Id))
                        {
                            var messageAttachment = new UserMessageAttachment()
                            {
                                UserMessageId = message.Id,
                                DocumentId = documentIds[index],
                                Description = document.DisplayName
                            };

                            _userMessageService.InsertUserMessageAttachment(messageAttachment);
                        }
                    }
                }

                SuccessNotification(_localizationService.GetResource("Web.UserMessages.Send.Success"), true);
                return RedirectToAction("Inbox");
            }

            // On failure the unsaved mapped entity, not the original message, is passed to the
            // factory with knockoutTemplate set to true.
            _userMessageFactory.PrepareUserMessageModel(model, message, knockoutTemplate: true, redirect: false);

            return View(model);
        }

        /// <summary>
        /// Loads the whole inbox in one page (pageSize int.MaxValue) with seenByReceiver set to
        /// true and flips the seen stamp on the current user's recipient row of each message.
        /// </summary>
        [HttpPost]
        public ActionResult HideAllNotification()
        {
            var messages = _userMessageService.GetUserInbox(
                receiverUserId: _workContext.CurrentUser.Id,
                transportRequestBiddingId: null,
                transportRequestId: null,
                transportOrderId: null,
                searchString: null,
                pageIndex: 0,
                pageSize: int.MaxValue, seenByReceiver: true, deletedByReceiver: false);

            foreach (var message in messages)
            {
                var receiver = message.UserMessageRecipients.FirstOrDefault(x => x.ReceiverUserId == _workContext.CurrentUser.Id);
                if (receiver != null)
                {
                    // A toggle rather than a set: an existing stamp becomes null, and a null stamp
                    // becomes the current time.
                    receiver.MessageSeenByReceiverDate = receiver.MessageSeenByReceiverDate != null ? null : (DateTime?)DateTime.Now;

                    _userMessageService.UpdateUserMessageRecipient(receiver);
                }
            }

            return Json("OK");
        }

        /// <summary>
        /// Starts as a failure with the NotFound text; success clears the text, and a message the
        /// user did not receive gets the NotReceiver text instead.
        /// </summary>
        [HttpPost]
        public ActionResult HideNotification(int id)
        {
            var status = false;
            var msg = _localizationService.GetResource("Web.Users.Messages.NotFound");

            var message = _userMessageService.GetUserMessageById(id);
            if (message != null)
            {
                var msgReceiver = message.UserMessageRecipients.FirstOrDefault(x => x.ReceiverUserId == _workContext.CurrentUser.Id);
                if (msgReceiver != null)
                {
                    // Same toggle as HideAllNotification: a set seen date is cleared and a null
                    // one is set to now.
                    msgReceiver.MessageSeenByReceiverDate = msgReceiver.MessageSeenByReceiverDate != null ? null : (DateTime?)DateTime.Now;

                    _userMessageService.UpdateUserMessageRecipient(msgReceiver);

                    status = true;
                    msg = string.Empty;
                }
                else
                    msg = _localizationService.GetResource("Web.Users.Messages.NotReceiver");
            }

            return Json(new
            {
                Status = status,
                AlertMessage = msg
            });
        }

        /// <summary>
        /// deleting picks the mailbox: 1 means sent items and every other value means the inbox.
        /// The same code is passed to the service together with the current user's id.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteMessages(int[] selectedIds, bool deleteAll, int deleting)
        {
            var status = false;
            var msg = string.Empty;

            //delete all items
            if (deleteAll)
            {
                // With deleteAll the posted selectedIds are ignored and replaced by every id in
                // the chosen mailbox, fetched as one page of size int.MaxValue.
                switch (deleting)
                {
                    case 1:
                        selectedIds = _userMessageService.GetUserOutbox(
                             senderUserId: _workContext.CurrentUser.Id,
                             transportRequestBiddingId: null,
                             transportRequestId: null,
                             transportOrderId: null,
                             searchString: null,
                             pageIndex: 0,
                             pageSize: int.MaxValue, deletedBySender: false).Select(x => x.Id).ToArray();
                        break;

                    case 2:
                    default:
                        selectedIds = _userMessageService.GetUserInbox(
                            receiverUserId: _workContext.CurrentUser.Id,
                            transportRequestBiddingId: null,
                            transportRequestId: null,
                            transportOrderId: null,
                            searchString: null,
                            pageIndex: 0,
                            pageSize: int.MaxValue, seenByReceiver: false, deletedByReceiver: false).Select(x => x.Id).ToArray();
                        break;
                }
            }

            _userMessageService.DeleteUserMessagesByIds(selectedIds, _workContext.CurrentUser.Id, deleting);

            // Status becomes true once DeleteUserMessagesByIds returns without throwing.
            status = true;
            msg = string.Empty;

            return Json(new
            {
                Status = status,
                AlertMessage = msg
            });
        }

        /// <summary>
        /// Builds attachment previews for documents uploaded in this session before any message
        /// exists; a null or empty id array, or no matching documents, gives status false, the
        /// NoDocuments text and an empty list.
        /// </summary>
        [HttpPost]
        public ActionResult GetUserMessageAttachmentsByDocumentIds(int[] documentIds)
        {
            var status = false;
            var msg = _localizationService.GetResource("Web.UserMessages.Attachments.NoDocuments");

            IList<UserMessageAttachmentModel> userMessageAttachments = new List<UserMessageAttachmentModel>();

            if (documentIds != null && documentIds.Length > 0)
            {
                // Intersect keeps only ids also found in the session list and removes duplicates;
                // for example requested [5, 7, 7, 9] with session [7, 9, 11] gives [7, 9].
                var documents = _documentService.GetDocumentsByIds(documentIds.Intersect(DocumentController.UploadedDocumentIds(Session)).ToArray());
                if (documents.Count > 0)
                {
                    for (int i = 0; i < documents.Count; i++)
                    {
                        var document = documents[i];
                        // UserMessageId stays 0 because the message has not been saved yet.
                        var userMessageAttachmentModel = new UserMessageAttachmentModel()
                        {
                            UserMessageId = 0,
                            DocumentId = document.Id,
                            DocumentUrl = _documentService.GetDocumentUrl(document),
                            DocumentExtension = document.FileExtension,
                            Description = document.DisplayName,
                            iconPath = @"\Content\Images\FileExtension\" + document.FileExtension.Replace(".", "") + ".png"
                        };
                        userMessageAttachments.Add(userMessageAttachmentModel);
                    }

                    status = true;
                    msg = string.Empty;
                }
            }

            return Json(new
            {
                Status = status,
                AlertMessage = msg,
                UserMessageAttachments = userMessageAttachments
            });
        }

        /// <summary>
        /// Insert user message
        /// </summary>
        [HttpPost, ValidateInput(false)]
        public ActionResult InsertUserMessage(UserMessageModel model, int receiverUserId)
        {
            var status = false;
            var msg = _localizationService.GetResource("Web.UserMessages.Send.Error");

            _userMessageService.SendMessage(
                messageSubject: model.MessageSubject,
                messageBody: model.MessageBody,
                senderUserId: _workContext.CurrentUser.Id,
                receiverUserIds: new int[] { receiverUserId },
                isSystemMessage: false,
                transportRequestBiddingId: model.TransportRequestBiddingId,
                transportRequestId: model.TransportRequestId,
                transportOrderId: model.TransportOrderId);

            // Status becomes true once SendMessage returns without throwing.
            status = true;
            msg = string.Empty;

            return Json(new
            {
                Status = status,
                AlertMessage = msg
            });
        }

        /// <summary>
        /// Insert user feed back
        /// </summary>
        [HttpPost, ValidateInput(false)]
        public ActionResult InsertUserFeedBack(string MessageBody, int Vote = 0)
        {
            var status = false;
            var msg = _localizationService.GetResource("Web.UserMessages.Send.Error");

            // Recipients are all users in roles whose SystemName is "SystemAdministrator", with
            // hidden roles left out.
            var adminIds = _userService.GetAllUserRoles(showHidden: false).Where(x => x.SystemName == "SystemAdministrator").Select(x => x.Id).ToArray();

            var systemAccounts = _userService.GetAllUsers(userRoleIds: adminIds);
                        
            // The subject combines the sender's full name, a localized label and the vote; for
            // example, with labels "Suggestions" and "points" and Vote 4 the result is "Full Name
            // - Suggestions (4 points)". It is sent as a system message.
            var message = _userMessageService.SendMessage(
                messageSubject: string.Format("{0} - {1} ({2} " + _localizationService.GetResource("Widgets.Ticket.Fields.StoryPoint") + ")", _workContext.CurrentUser.GetFullName(), _localizationService.GetResource("web.suggestion.and.complaint"), Vote),
                messageBody: MessageBody,
                senderUserId: _workContext.CurrentUser.Id,
                receiverUserIds: systemAccounts.Select(x => x.Id).ToArray(),
                isSystemMessage: true);

            // Publishes the sent message so event subscribers can react to the new feedback.
            _eventPublisher.Publish(new TicketMessageInsertEvent(message));

            status = true;
            msg = string.Empty;

            return Json(new
            {
                Status = status,
                AlertMessage = msg
            });
        }

        /// <summary>
        /// Counts inbox entries dated from midnight seven days before today, with seenByReceiver
        /// set to true. Because the page size is int.MaxValue, the page's Count covers every match.
        /// The partial view is rendered only when the count is above zero; otherwise an empty
        /// string is returned.
        /// </summary>
        [HttpPost]
        public ActionResult GetUserNotifications()
        {
            var returnedMessage = string.Empty;
            var count = _userMessageService.GetUserInbox(
                receiverUserId: _workContext.CurrentUser.Id,
                transportRequestBiddingId: null,
                transportRequestId: null,
                transportOrderId: null,
                searchString: null,
                pageIndex: 0,
                pageSize: int.MaxValue, messageDateFrom: DateTime.Today.AddDays(-7), seenByReceiver: true, deletedByReceiver: false).Count;

            if (count > 0)
            {
                returnedMessage = RenderPartialViewToString("_UserNotifications");                
            }

            return Json(new
            {
                Count = count,
                PartialView = returnedMessage
            });
        }

        /// <summary>
        /// Same seven-day inbox count as GetUserNotifications, but with seenByReceiver set to
        /// false, rendering the _UserMessages partial only when something matches.
        /// </summary>
        [HttpPost]
        public ActionResult GetUserMessages()
        {
            var returnedMessage = string.Empty;
            var count = _userMessageService.GetUserInbox(
                receiverUserId: _workContext.CurrentUser.Id,
                transportRequestBiddingId: null,
                transportRequestId: null,
                transportOrderId: null,
                searchString: null,
                pageIndex: 0,
                pageSize: int.MaxValue, messageDateFrom: DateTime.Today.AddDays(-7), seenByReceiver: false, deletedByReceiver: false).Count;

            if (count > 0)
            {
                returnedMessage = RenderPartialViewToString("_UserMessages");
            }

            return Json(new
            {
                Count = count,
                PartialView = returnedMessage
            });
        }

        #endregion
    }
}
