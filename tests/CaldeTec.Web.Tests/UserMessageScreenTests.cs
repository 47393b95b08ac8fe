/*
 * Tests the internal messaging screens over HTTP between the seeded administrator and users
 * registered for each test. A message is composed from the scraped compose form, found again in
 * the receiver's inbox or sent list by its tick-based subject, and its id is used for viewing,
 * replying, hiding and deleting. The role test also uploads a document and checks that only its
 * uploader can attach or list it, then checks the header notification and credit counters. The
 * receiver is registered before the administrator signs in, and each test's steps depend on ids
 * read from earlier responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The internal messages over HTTP: compose, inbox, view, reply, sent messages, notifications, delete
    /// </summary>
    public class UserMessageScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void MessageIsSentReadRepliedAndDeleted()
        {
            string email;
            // Up to 8 digits of the tick count, e.g. "Mesaj12345678"; the name is used unescaped
            // in a pattern below, which works because it holds only letters and digits.
            var name = "Mesaj" + DateTime.Now.Ticks % 100000000;
            using (var receiver = AdminScreen.Register(out email, name))
            using (var admin = AdminScreen.SignedIn())
            {
                var subject = "Subject " + DateTime.Now.Ticks;
                var html = AdminScreen.Get(admin, "/UserMessage/ComposeMessage");
                var form = AdminScreen.FormOf(html, "message-form");
                // The receiver is picked by the option whose label starts with the name given at
                // registration.
                AdminScreen.Set(form, "ReceiverUserIds", Regex.Match(html, "<option value=\"(\\d+)\">" + name).Groups[1].Value);
                AdminScreen.Set(form, "MessageSubject", subject);
                AdminScreen.Set(form, "MessageBody", "Where is the truck?");
                AdminScreen.Set(form, "send", "");
                // A sent message redirects to the sender's inbox.
                Assert.Equal("/UserMessage/Inbox", admin.PostAsync("/UserMessage/ComposeMessage", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);

                Assert.Contains("id=\"message-grid\"", AdminScreen.Get(receiver, "/UserMessage/Inbox"));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(receiver, "/UserMessage/InboxList", "page", "1", "size", "10"), subject);
                // The trailing comma keeps a count such as 10 or 11 from matching, so exactly one
                // message is expected for the new user.
                Assert.Contains("\"Count\":1,", AdminScreen.Post(receiver, "/UserMessage/GetUserMessages"));
                Assert.Contains("Where is the truck?", AdminScreen.Get(receiver, "/UserMessage/ViewMessage/" + id));

                var reply = AdminScreen.FormOf(AdminScreen.Get(receiver, "/UserMessage/ReplyMessage/" + id), "message-form");
                // The reply form comes pre-filled with "Re: " before the original subject.
                Assert.Contains(reply, f => f.Key == "MessageSubject" && f.Value == "Re: " + subject);
                AdminScreen.Set(reply, "MessageBody", "On the way.");
                AdminScreen.Set(reply, "send", "");
                receiver.PostAsync("/UserMessage/ReplyMessage", new FormUrlEncodedContent(reply)).Wait();
                // The reply reaches the administrator's inbox, searched by the original subject,
                // which the reply subject contains.
                Assert.Contains("Re: " + subject, AdminScreen.Post(admin, "/UserMessage/InboxList", "page", "1", "size", "10", "SearchString", subject));
                // The reply's id is taken from the receiver's sent list so that it can be deleted
                // from there.
                var replyId = AdminScreen.IdOfRow(AdminScreen.Post(receiver, "/UserMessage/SentMessagesList", "page", "1", "size", "10"), "Re: " + subject);

                // The inbox message is deleted with deleting "2" and the sent reply below with
                // "1"; each id is deleted with the value that goes with the list it came from.
                Assert.Contains("\"Status\":true", AdminScreen.Post(receiver, "/UserMessage/DeleteMessages", "selectedIds", id, "deleteAll", "false", "deleting", "2"));
                Assert.DoesNotContain(subject, AdminScreen.Post(receiver, "/UserMessage/InboxList", "page", "1", "size", "10"));
                AdminScreen.Post(receiver, "/UserMessage/DeleteMessages", "selectedIds", replyId, "deleteAll", "false", "deleting", "1");
                Assert.DoesNotContain(subject, AdminScreen.Post(receiver, "/UserMessage/SentMessagesList", "page", "1", "size", "10"));
            }
        }

        [Fact]
        public void MessageToARolesUsersShowsInTheHeaderWithTheCreditAndIsHidden()
        {
            string email;
            var name = "Rol" + DateTime.Now.Ticks % 100000000;
            using (var receiver = AdminScreen.Register(out email, name))
            using (var admin = AdminScreen.SignedIn())
            {
                var receiverId = AdminScreen.IdOfRow(AdminScreen.Post(admin, "/UserManagement/UserList", "page", "1", "size", "10", "SearchEmail", email), email);
                var html = AdminScreen.Get(admin, "/UserMessage/ComposeMessage");
                Assert.Contains("data-feed=\"/UserManagement/AllUserRoles\" data-users=\"/UserManagement/GetRoleUsers\"", html);
                // In this JSON the role id is quoted; the SystemClient role is the one the
                // registered receiver holds.
                var role = Regex.Match(AdminScreen.Post(admin, "/UserManagement/AllUserRoles", "label", "", "selectedId", "0"), "\"id\":\"(\\d+)\",\"name\":\"SystemClient\"").Groups[1].Value;
                // Here the user ids are not quoted; any entry with id 0 is dropped so that only
                // real users are added as receivers.
                var users = Regex.Matches(AdminScreen.Post(admin, "/UserManagement/GetRoleUsers", "roleId", role), "\"id\":(\\d+),").Cast<Match>().Select(m => m.Groups[1].Value).Where(id => id != "0").ToList();
                Assert.Contains(receiverId, users);

                // A two-byte file named note.txt is uploaded by the administrator, and its
                // document id is read from the upload response.
                var upload = new MultipartFormDataContent();
                upload.Add(new ByteArrayContent(new byte[] { 0x68, 0x69 }), "file", "note.txt");
                var document = Regex.Match(admin.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
                Assert.Contains("\"Description\":\"note.txt\"", AdminScreen.Post(admin, "/UserMessage/GetUserMessageAttachmentsByDocumentIds", "documentIds", document));

                var subject = "To the clients " + DateTime.Now.Ticks;
                var form = AdminScreen.FormOf(html, "message-form");
                // One ReceiverUserIds pair is added per user of the role, so each of them receives
                // the message.
                form.AddRange(users.Select(id => new KeyValuePair<string, string>("ReceiverUserIds", id)));
                AdminScreen.Set(form, "MessageSubject", subject);
                AdminScreen.Set(form, "MessageBody", "Prices change on Monday.");
                AdminScreen.Set(form, "documentIds", document);
                AdminScreen.Set(form, "send", "");
                Assert.Equal("/UserMessage/Inbox", admin.PostAsync("/UserMessage/ComposeMessage", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);

                Assert.Contains("id=\"header-messages\" data-url=\"/UserMessage/GetUserMessages\"", AdminScreen.Get(receiver, "/UserMessage/Inbox"));
                // Exact equality: the new receiver has exactly one notification, this message.
                Assert.Equal("{\"count\":1}", AdminScreen.Post(receiver, "/UserManagement/GetCurrentNotificationCount"));
                var messages = AdminScreen.Post(receiver, "/UserMessage/GetUserMessages");
                Assert.Contains(subject, messages);
                // The message markup arrives inside a JSON string, so its quotes are escaped and
                // the pattern matches a backslash before the quote.
                var message = Regex.Match(messages, "data-hide=\\\\\"(\\d+)").Groups[1].Value;
                // Hiding takes the message out of the header list while the notification list
                // below still shows it, until all notifications are hidden.
                Assert.Contains("\"Status\":true", AdminScreen.Post(receiver, "/UserMessage/HideNotification", "id", message));
                Assert.StartsWith("{\"Count\":0,", AdminScreen.Post(receiver, "/UserMessage/GetUserMessages"));
                Assert.Contains(subject, AdminScreen.Post(receiver, "/UserMessage/GetUserNotifications"));
                AdminScreen.Post(receiver, "/UserMessage/HideAllNotification");
                Assert.StartsWith("{\"Count\":0,", AdminScreen.Post(receiver, "/UserMessage/GetUserNotifications"));
                // The id used for hiding opens the message, whose view lists the attachment by
                // file name.
                Assert.Contains("note.txt", AdminScreen.Get(receiver, "/UserMessage/ViewMessage/" + message));

                // another user's document is neither listed nor attached, to a new message or a reply
                Assert.DoesNotContain("note.txt", AdminScreen.Post(receiver, "/UserMessage/GetUserMessageAttachmentsByDocumentIds", "documentIds", document));
                var own = AdminScreen.FormOf(AdminScreen.Get(receiver, "/UserMessage/ComposeMessage"), "message-form");
                AdminScreen.Set(own, "ReceiverUserIds", receiverId);
                AdminScreen.Set(own, "MessageSubject", "Own " + subject);
                AdminScreen.Set(own, "MessageBody", "Mine.");
                AdminScreen.Set(own, "documentIds", document);
                AdminScreen.Set(own, "send", "");
                receiver.PostAsync("/UserMessage/ComposeMessage", new FormUrlEncodedContent(own)).Wait();
                var reply = AdminScreen.FormOf(AdminScreen.Get(receiver, "/UserMessage/ReplyMessage/" + message), "message-form");
                AdminScreen.Set(reply, "MessageBody", "Noted.");
                AdminScreen.Set(reply, "documentIds", document);
                AdminScreen.Set(reply, "send", "");
                receiver.PostAsync("/UserMessage/ReplyMessage", new FormUrlEncodedContent(reply)).Wait();
                // The receiver's sent list holds both the new message and the reply, each checked
                // below for the attachment.
                var sent = AdminScreen.Post(receiver, "/UserMessage/SentMessagesList", "page", "1", "size", "10");
                Assert.DoesNotContain("note.txt", AdminScreen.Get(receiver, "/UserMessage/ViewMessage/" + AdminScreen.IdOfRow(sent, "Own " + subject)));
                Assert.DoesNotContain("note.txt", AdminScreen.Get(receiver, "/UserMessage/ViewMessage/" + AdminScreen.IdOfRow(sent, "Re: " + subject)));

                // The receiver's credit is read first, so the check below works whatever amount he
                // starts with.
                var credit = int.Parse(Regex.Match(AdminScreen.Post(receiver, "/UserManagement/GetCurrentCredit"), "\"currentAmount\":(\\d+)").Groups[1].Value);
                Assert.Contains("\"result\":true", AdminScreen.Post(admin, "/Membership/InsertUserCreditTransaction", "UserId", receiverId, "Credits", "5", "Description", "header"));
                // Exact JSON with the sum, e.g. a starting credit of 0 must read back as
                // {"currentAmount":5}.
                Assert.Equal("{\"currentAmount\":" + (credit + 5) + "}", AdminScreen.Post(receiver, "/UserManagement/GetCurrentCredit"));
            }
        }

        [Fact]
        public void QuickMessageAndFeedbackReachTheirReceivers()
        {
            string email;
            var name = "Hizli" + DateTime.Now.Ticks % 100000000;
            using (var user = AdminScreen.Register(out email, name))
            using (var admin = AdminScreen.SignedIn())
            {
                var userId = AdminScreen.IdOfRow(AdminScreen.Post(admin, "/UserManagement/UserList", "page", "1", "size", "10", "SearchEmail", email), email);
                // The inbox page wires its quick-message receiver picker to the AllUsers feed.
                Assert.Contains("data-feed=\"/UserManagement/AllUsers\"", AdminScreen.Get(admin, "/UserMessage/Inbox"));
                // The registered user appears in that feed under his numeric id.
                Assert.Contains("{\"id\":" + userId + ",", AdminScreen.Post(admin, "/UserManagement/AllUsers", "label", "", "selectedId", "0"));
                var subject = "Quick " + DateTime.Now.Ticks;
                // A quick message is posted straight to InsertUserMessage with a single receiver,
                // without the compose form.
                Assert.Contains("\"Status\":true", AdminScreen.Post(admin, "/UserMessage/InsertUserMessage", "receiverUserId", userId, "MessageSubject", subject, "MessageBody", "Call me."));
                Assert.Contains(subject, AdminScreen.Post(user, "/UserMessage/InboxList", "page", "1", "size", "10"));

                var feedback = "Feedback " + DateTime.Now.Ticks;
                // The registered user sends feedback with a vote of 4, and it is then found in the
                // administrator's inbox by its text.
                Assert.Contains("\"Status\":true", AdminScreen.Post(user, "/UserMessage/InsertUserFeedBack", "MessageBody", feedback, "Vote", "4"));
                Assert.Contains(feedback, AdminScreen.Post(admin, "/UserMessage/InboxList", "page", "1", "size", "10", "SearchString", feedback));
            }
        }
    }
}
