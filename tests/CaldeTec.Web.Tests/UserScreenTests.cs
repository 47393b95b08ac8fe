using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The public user screens over HTTP (issue 18): register, user and company info, account activation, password
    /// recovery and change password
    /// </summary>
    public class UserScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void RegisteredUserEditsHisInfoAndHisCompany()
        {
            string email;
            using (var client = Register(out email))
            {
                Assert.Contains("id=\"register-result\"", AdminScreen.Get(client, "/User/RegisterResult"));

                var info = AdminScreen.FormOf(AdminScreen.Get(client, "/user/info"), "userinfo-form");
                AdminScreen.Set(info, "Phone2", "2129876543");
                AdminScreen.Set(info, "save-info-button", "");
                Assert.Equal("/user/info", client.PostAsync("/User/Info", new FormUrlEncodedContent(info)).Result.Headers.Location.OriginalString);
                Assert.Contains("value=\"2129876543\"", AdminScreen.Get(client, "/user/info"));

                var company = AdminScreen.FormOf(AdminScreen.Get(client, "/User/CompanyInfo"), "companyinfo-form");
                AdminScreen.Set(company, "CompanyFax", "2121112233");
                AdminScreen.Set(company, "save-info-button", "");
                client.PostAsync("/User/CompanyInfo", new FormUrlEncodedContent(company)).Wait();
                Assert.Contains("value=\"2121112233\"", AdminScreen.Get(client, "/User/CompanyInfo"));
            }
        }

        [Fact]
        public void VerificationMailActivatesTheAccountOnce()
        {
            string email;
            using (var client = Register(out email))
            {
                Assert.Equal("/user/info", client.PostAsync("/User/Info", new FormUrlEncodedContent(new Dictionary<string, string> { { "sendverificationmail", "" } })).Result.Headers.Location.OriginalString);
                var link = LinkInMail(email, "aktivasyon");
                using (var anonymous = AdminProgram.NewClient())
                {
                    Assert.Contains("result success", AdminScreen.Get(anonymous, link));
                    Assert.Contains("result error", AdminScreen.Get(anonymous, "/User/AccountActivation?token=x&email=" + WebUtility.UrlEncode(email)));
                }
            }
        }

        [Fact]
        public void RecoveredPasswordSignsInAndIsChanged()
        {
            string email;
            Register(out email).Dispose();
            using (var anonymous = AdminProgram.NewClient())
            {
                var sent = AdminScreen.Post(anonymous, "/User/PasswordRecovery", "Email", email, "send-email", "");
                Assert.Contains("id=\"recovery-result\"", sent);
                var link = LinkInMail(email, "sifremi-unuttum/onay");
                Assert.Contains("id=\"recovery-form\"", AdminScreen.Get(anonymous, link));
                var set = AdminScreen.Post(anonymous, link, "NewPassword", "Recovered1", "ConfirmNewPassword", "Recovered1", "set-password", "");
                Assert.DoesNotContain("id=\"recovery-form\"", set);
            }
            using (var client = AdminScreen.SignedIn(email, "Recovered1"))
            {
                var wrong = AdminScreen.Post(client, "/User/ChangePassword", "OldPassword", "Wrong1234", "NewPassword", "Changed12", "ConfirmNewPassword", "Changed12");
                Assert.Contains("validation-summary-errors", wrong);
                var changed = client.PostAsync("/User/ChangePassword", new FormUrlEncodedContent(new Dictionary<string, string> { { "OldPassword", "Recovered1" }, { "NewPassword", "Changed12" }, { "ConfirmNewPassword", "Changed12" } })).Result;
                Assert.Equal("/", changed.Headers.Location.OriginalString);
            }
            AdminScreen.SignedIn(email, "Changed12").Dispose();
        }

        /// <summary>
        /// Registers a new company and its user through the register form; the client answered is signed in as that user
        /// </summary>
        private static HttpClient Register(out string email)
        {
            var client = AdminProgram.NewClient();
            var ticks = DateTime.Now.Ticks.ToString();
            email = "register" + ticks + "@caldetec.local";
            var form = AdminScreen.FormOf(AdminScreen.Get(client, "/User/Register"), "register-form");
            AdminScreen.Set(form, "CompanyName", "Screen Test " + ticks);
            AdminScreen.Set(form, "CompanyPhone", "2125550000");
            AdminScreen.Set(form, "TaxNumber", ticks.Substring(ticks.Length - 10));
            AdminScreen.Set(form, "FirstName", "ayşe");
            AdminScreen.Set(form, "LastName", "demir");
            AdminScreen.Set(form, "Email", email);
            AdminScreen.Set(form, "ConfirmEmail", email);
            AdminScreen.Set(form, "MobilePhone", "5325550000");
            AdminScreen.Set(form, "IsAccepted", "true");
            var registered = client.PostAsync("/User/Register", new FormUrlEncodedContent(form)).Result;
            Assert.True(registered.StatusCode == HttpStatusCode.Found, registered.Content.ReadAsStringAsync().Result);
            Assert.Equal("/User/RegisterResult", registered.Headers.Location.OriginalString);
            AdminProgram.KeepCookies(client, registered);
            return client;
        }

        /// <summary>
        /// The path and query of the link to the action in the last e-mail the SMTP sink holds for the recipient
        /// </summary>
        private static string LinkInMail(string recipient, string action)
        {
            var mail = AdminScreen.MailTo(recipient, action);
            Assert.True(mail != null, "no e-mail to " + recipient + " with a " + action + " link");
            return WebUtility.HtmlDecode(Regex.Match(Regex.Replace(mail, "=\r?\n", ""), "/[^\\s\"'<>]*" + action + "[^\\s\"'<>]*").Value.Replace("=3D", "="));
        }
    }
}
