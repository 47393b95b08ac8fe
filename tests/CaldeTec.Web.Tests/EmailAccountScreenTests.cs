/*
 * Exercises the e-mail account screens with a signed-in client. Forms are read from the pages,
 * changed field by field and posted back whole. The test e-mail step is checked both by the page's
 * success notice and by looking the message up in the SMTP sink through AdminScreen.MailTo.
 */
using System;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The e-mail account screens over HTTP: the list, create, edit, a test e-mail through the SMTP sink,
    /// the default account and delete
    /// </summary>
    public class EmailAccountScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void AccountIsCreatedEditedTestedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var email = "test" + DateTime.Now.Ticks + "@caldetec.local";
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/EmailAccount/Create"), "emailaccount-form");
                AdminScreen.Set(form, "Email", email);
                AdminScreen.Set(form, "DisplayName", "Screen test");
                AdminScreen.Set(form, "OutgoingHost", "127.0.0.1");
                AdminScreen.Set(form, "OutgoingPort", "2525");
                AdminScreen.Set(form, "IncomingHost", "127.0.0.1");
                AdminScreen.Set(form, "IncomingPort", "110");
                AdminScreen.Set(form, "Username", email);
                AdminScreen.Set(form, "Password", "smtp");
                AdminScreen.Set(form, "save", "");
                // The form is posted directly rather than through AdminScreen.Post, so that the
                // redirect's Location header can be checked: a saved account must lead back to the
                // list.
                var created = client.PostAsync("/EmailAccount/Create", new System.Net.Http.FormUrlEncodedContent(form)).Result;
                Assert.Equal("/EmailAccount/List", created.Headers.Location.OriginalString);
                // Only the first 50 accounts are listed, so the new account must fall within that
                // page.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/EmailAccount/List", "page", "1", "size", "50"), "\"Email\":\"" + email + "\"");

                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/EmailAccount/Edit/" + id), "emailaccount-form");
                var recipient = "receiver" + DateTime.Now.Ticks + "@caldetec.local";
                AdminScreen.Set(edit, "SendTestEmailTo", recipient);
                // Sending the sendtestemail button name makes the edit post send a test message
                // instead of saving.
                AdminScreen.Set(edit, "sendtestemail", "");
                var tested = client.PostAsync("/EmailAccount/Edit", new System.Net.Http.FormUrlEncodedContent(edit)).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("notification success", tested);
                Assert.NotNull(AdminScreen.MailTo(recipient, recipient));

                AdminScreen.Set(edit, "DisplayName", "Screen test 2");
                // The test-mail button is removed so that this post of the same field set is taken
                // as a save.
                edit.RemoveAll(f => f.Key == "sendtestemail");
                AdminScreen.Set(edit, "save", "");
                client.PostAsync("/EmailAccount/Edit", new System.Net.Http.FormUrlEncodedContent(edit)).Wait();
                Assert.Contains("\"DisplayName\":\"Screen test 2\"", AdminScreen.Post(client, "/EmailAccount/List", "page", "1", "size", "50"));

                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/EmailAccount/DeleteItem", "id", id));
                Assert.DoesNotContain(email, AdminScreen.Post(client, "/EmailAccount/List", "page", "1", "size", "50"));
            }
        }

        [Fact]
        public void ListWithAnAccountIdMakesItTheDefault()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var accounts = AdminScreen.Post(client, "/EmailAccount/List", "page", "1", "size", "50");
                // Takes the first account id in the list, so the test needs at least one account
                // to exist.
                var id = System.Text.RegularExpressions.Regex.Match(accounts, "\"Id\":(\\d+)").Groups[1].Value;
                AdminScreen.Get(client, "/EmailAccount/List/" + id);
                // After the GET the default flag must sit on exactly that account's row.
                var row = AdminScreen.IdOfRow(AdminScreen.Post(client, "/EmailAccount/List", "page", "1", "size", "50"), "\"IsDefaultEmailAccount\":true");
                Assert.Equal(id, row);
            }
        }
    }
}
