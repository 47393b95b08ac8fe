/*
 * Covers the public user screens over HTTP: editing personal and company details, activating an
 * account from its mail, and recovering and changing a password. Mail is never read directly.
 * ActivationLink asks for the verification mail, then has the administrator run the e-mail task.
 * LinkInMail then pulls the path and query of the wanted link out of the sink's copy of that mail.
 * The recovery test must activate the account first, and each later step depends on the password
 * set by the step before.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The public user screens over HTTP: register, user and company info, account activation, password
    /// recovery and change password
    /// </summary>
    public class UserScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// A new user fills in phone, identity number, address and place on the info page, then the
        /// fax and tax office on the company page.
        /// </summary>
        [Fact]
        public void RegisteredUserEditsHisInfoAndHisCompany()
        {
            string email;
            string[] place;
            using (var admin = AdminScreen.SignedIn())
                place = DirectoryScreenTests.NewTown(admin);
            using (var client = AdminScreen.Register(out email))
            {
                Assert.Contains("id=\"register-result\"", AdminScreen.Get(client, "/User/RegisterResult"));

                var info = AdminScreen.FormOf(AdminScreen.Get(client, "/user/info"), "userinfo-form");
                AdminScreen.Set(info, "Phone2", "2129876543");
                AdminScreen.Set(info, "IDNumber", "12345678901");
                AdminScreen.Set(info, "Address1", "Kadıköy");
                AdminScreen.Set(info, "CountryId", place[0]);
                AdminScreen.Set(info, "CityId", place[1]);
                AdminScreen.Set(info, "TownId", place[2]);
                AdminScreen.Set(info, "save-info-button", "");
                // A successful save redirects back to the info page, and the saved phone must be
                // echoed in the form value.
                Assert.Equal("/user/info", client.PostAsync("/User/Info", new FormUrlEncodedContent(info)).Result.Headers.Location.OriginalString);
                Assert.Contains("value=\"2129876543\"", AdminScreen.Get(client, "/user/info"));

                var company = AdminScreen.FormOf(AdminScreen.Get(client, "/User/CompanyInfo"), "companyinfo-form");
                AdminScreen.Set(company, "CompanyFax", "2121112233");
                AdminScreen.Set(company, "CompanyAddress", "Kadıköy");
                AdminScreen.Set(company, "TaxOffice", "Kadıköy");
                AdminScreen.Set(company, "CompanyCountryId", place[0]);
                AdminScreen.Set(company, "CompanyCityId", place[1]);
                AdminScreen.Set(company, "CompanyTownId", place[2]);
                AdminScreen.Set(company, "save-info-button", "");
                client.PostAsync("/User/CompanyInfo", new FormUrlEncodedContent(company)).Wait();
                Assert.Contains("value=\"2121112233\"", AdminScreen.Get(client, "/User/CompanyInfo"));
            }
        }

        [Fact]
        public void VerificationMailActivatesTheAccountOnce()
        {
            string email;
            using (var client = AdminScreen.Register(out email))
            using (var anonymous = AdminProgram.NewClient())
            {
                // The real link activates the account, while a made-up token for the same e-mail
                // gets the error result.
                Assert.Contains("result success", AdminScreen.Get(anonymous, ActivationLink(client, email)));
                Assert.Contains("result error", AdminScreen.Get(anonymous, "/User/AccountActivation?token=x&email=" + WebUtility.UrlEncode(email)));
            }
        }

        /// <summary>
        /// A forgotten password is reset through the mailed link and then changed again while
        /// signed in.
        /// </summary>
        [Fact]
        public void RecoveredPasswordSignsInAndIsChanged()
        {
            string email;
            using (var client = AdminScreen.Register(out email))
            using (var anonymous = AdminProgram.NewClient())
            {
                // Activation comes first, before the recovery request is sent.
                AdminScreen.Get(anonymous, ActivationLink(client, email));
                var sent = AdminScreen.Post(anonymous, "/User/PasswordRecovery", "Email", email, "send-email", "");
                Assert.Contains("id=\"recovery-result\"", sent);
                var link = LinkInMail(email, "sifremi-unuttum/onay");
                Assert.Contains("id=\"recovery-form\"", AdminScreen.Get(anonymous, link));
                // a link with a wrong token changes no password
                AdminScreen.Post(anonymous, Regex.Replace(link, "token=[^&]*", "token=wrong"), "NewPassword", "Wrong1234", "ConfirmNewPassword", "Wrong1234", "set-password", "");
                // The real link still shows the form afterwards, so the wrong-token post left the
                // token usable.
                Assert.Contains("id=\"recovery-form\"", AdminScreen.Get(anonymous, link));
                var set = AdminScreen.Post(anonymous, link, "NewPassword", "Recovered1", "ConfirmNewPassword", "Recovered1", "set-password", "");
                // A successful set no longer renders the recovery form.
                Assert.DoesNotContain("id=\"recovery-form\"", set);
            }
            using (var client = AdminScreen.SignedIn(email, "Recovered1"))
            {
                var wrong = AdminScreen.Post(client, "/User/ChangePassword", "OldPassword", "Wrong1234", "NewPassword", "Changed12", "ConfirmNewPassword", "Changed12");
                // A wrong old password keeps the user on the form with a validation summary.
                Assert.Contains("validation-summary-errors", wrong);
                var changed = client.PostAsync("/User/ChangePassword", new FormUrlEncodedContent(new Dictionary<string, string> { { "OldPassword", "Recovered1" }, { "NewPassword", "Changed12" }, { "ConfirmNewPassword", "Changed12" } })).Result;
                // A correct change redirects to the root path.
                Assert.Equal("/", changed.Headers.Location.OriginalString);
            }
            // The last step signs in with the changed password and releases the client at once.
            AdminScreen.SignedIn(email, "Changed12").Dispose();
        }

        /// <summary>
        /// The account activation link of the verification mail that the signed-in user asks for on the user info page
        /// (the queued mail goes out when the administrator runs the e-mail task now)
        /// </summary>
        private static string ActivationLink(HttpClient client, string email)
        {
            // Only the sendverificationmail key is posted, which queues the mail; the info page
            // redirect confirms the request.
            var sent = client.PostAsync("/User/Info", new FormUrlEncodedContent(new Dictionary<string, string> { { "sendverificationmail", "" } })).Result;
            Assert.Equal("/user/info", sent.Headers.Location.OriginalString);
            using (var admin = AdminScreen.SignedIn())
            {
                // The task is found by its name among the first 50 rows, and running it now sends
                // the queued mail without waiting for the schedule.
                var task = AdminScreen.IdOfRow(AdminScreen.Post(admin, "/ScheduleTask/TaskList", "page", "1", "size", "50"), "\"Name\":\"Send e-mails\"");
                admin.GetAsync("/ScheduleTask/RunNow/" + task).Wait();
            }
            return LinkInMail(email, "aktivasyon");
        }

        /// <summary>
        /// The path and query of the link to the action in the last e-mail the SMTP sink holds for the recipient
        /// </summary>
        private static string LinkInMail(string recipient, string action)
        {
            var mail = AdminScreen.MailTo(recipient, action);
            // A null mail fails with a message naming the recipient and the action.
            Assert.True(mail != null, "no e-mail to " + recipient + " with a " + action + " link");
            return WebUtility.HtmlDecode(Regex.Match(mail, "https?://[^/\\s\"'<>]+(/[^\\s\"'<>]*" + action + "[^\\s\"'<>]*)").Groups[1].Value);
        }
    }
}
