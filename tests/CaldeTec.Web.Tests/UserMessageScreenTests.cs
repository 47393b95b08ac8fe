using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The internal messages over HTTP (issue 18): compose, inbox, view, reply, sent messages, notifications, delete
    /// </summary>
    public class UserMessageScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void MessageIsSentReadRepliedAndDeleted()
        {
            string email;
            var name = "Mesaj" + DateTime.Now.Ticks % 100000000;
            using (var receiver = AdminScreen.Register(out email, name))
            using (var admin = AdminScreen.SignedIn())
            {
                var subject = "Subject " + DateTime.Now.Ticks;
                var html = AdminScreen.Get(admin, "/UserMessage/ComposeMessage");
                var form = AdminScreen.FormOf(html, "message-form");
                AdminScreen.Set(form, "ReceiverUserIds", Regex.Match(html, "<option value=\"(\\d+)\">" + name).Groups[1].Value);
                AdminScreen.Set(form, "MessageSubject", subject);
                AdminScreen.Set(form, "MessageBody", "Where is the truck?");
                AdminScreen.Set(form, "send", "");
                Assert.Equal("/UserMessage/Inbox", admin.PostAsync("/UserMessage/ComposeMessage", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);

                Assert.Contains("id=\"message-grid\"", AdminScreen.Get(receiver, "/UserMessage/Inbox"));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(receiver, "/UserMessage/InboxList", "page", "1", "size", "10"), subject);
                Assert.Contains("\"Count\":1,", AdminScreen.Post(receiver, "/UserMessage/GetUserMessages"));
                Assert.Contains("Where is the truck?", AdminScreen.Get(receiver, "/UserMessage/ViewMessage/" + id));

                var reply = AdminScreen.FormOf(AdminScreen.Get(receiver, "/UserMessage/ReplyMessage/" + id), "message-form");
                Assert.Contains(reply, f => f.Key == "MessageSubject" && f.Value == "Re: " + subject);
                AdminScreen.Set(reply, "MessageBody", "On the way.");
                AdminScreen.Set(reply, "send", "");
                receiver.PostAsync("/UserMessage/ReplyMessage", new FormUrlEncodedContent(reply)).Wait();
                Assert.Contains("Re: " + subject, AdminScreen.Post(admin, "/UserMessage/InboxList", "page", "1", "size", "10", "SearchString", subject));
                var replyId = AdminScreen.IdOfRow(AdminScreen.Post(receiver, "/UserMessage/SentMessagesList", "page", "1", "size", "10"), "Re: " + subject);

                Assert.Contains("\"Status\":true", AdminScreen.Post(receiver, "/UserMessage/DeleteMessages", "selectedIds", id, "deleteAll", "false", "deleting", "2"));
                Assert.DoesNotContain(subject, AdminScreen.Post(receiver, "/UserMessage/InboxList", "page", "1", "size", "10"));
                AdminScreen.Post(receiver, "/UserMessage/DeleteMessages", "selectedIds", replyId, "deleteAll", "false", "deleting", "1");
                Assert.DoesNotContain(subject, AdminScreen.Post(receiver, "/UserMessage/SentMessagesList", "page", "1", "size", "10"));
            }
        }
    }
}
