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
            using (var client = AdminScreen.SignedIn())
            {
                var subject = "Subject " + DateTime.Now.Ticks;
                var html = AdminScreen.Get(client, "/UserMessage/ComposeMessage");
                var form = AdminScreen.FormOf(html, "message-form");
                AdminScreen.Set(form, "ReceiverUserIds", "1");
                AdminScreen.Set(form, "MessageSubject", subject);
                AdminScreen.Set(form, "MessageBody", "Where is the truck?");
                AdminScreen.Set(form, "send", "");
                Assert.Equal("/UserMessage/Inbox", client.PostAsync("/UserMessage/ComposeMessage", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);

                Assert.Contains("id=\"message-grid\"", AdminScreen.Get(client, "/UserMessage/Inbox"));
                var inbox = AdminScreen.Post(client, "/UserMessage/InboxList", "page", "1", "size", "10", "SearchString", subject);
                var id = AdminScreen.IdOfRow(inbox, subject);
                Assert.Contains("\"Count\":", AdminScreen.Post(client, "/UserMessage/GetUserMessages"));
                Assert.Contains("Where is the truck?", AdminScreen.Get(client, "/UserMessage/ViewMessage/" + id));

                var reply = AdminScreen.FormOf(AdminScreen.Get(client, "/UserMessage/ReplyMessage/" + id), "message-form");
                Assert.Contains(reply, f => f.Key == "MessageSubject" && f.Value == "Re: " + subject);
                AdminScreen.Set(reply, "MessageBody", "On the way.");
                AdminScreen.Set(reply, "send", "");
                client.PostAsync("/UserMessage/ReplyMessage", new FormUrlEncodedContent(reply)).Wait();
                var sent = AdminScreen.Post(client, "/UserMessage/SentMessagesList", "page", "1", "size", "10", "SearchString", "Re: " + subject);
                var replyId = AdminScreen.IdOfRow(sent, "Re: " + subject);

                Assert.Contains("\"Status\":true", AdminScreen.Post(client, "/UserMessage/DeleteMessages", "selectedIds", id, "deleteAll", "false", "deleting", "2"));
                Assert.DoesNotContain("\"Id\":" + id + ",", AdminScreen.Post(client, "/UserMessage/InboxList", "page", "1", "size", "10", "SearchString", subject));
                AdminScreen.Post(client, "/UserMessage/DeleteMessages", "selectedIds", replyId, "deleteAll", "false", "deleting", "1");
            }
        }
    }
}
