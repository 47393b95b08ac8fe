/*
 * Drives the running report site over HTTP: it signs in by posting the login form, checks the
 * redirects that guard pages and report actions, saves report-to-role rights through the ACL form,
 * and reads the localisation script and the language switch. Each test signs in on clients taken
 * from _site.Client() and changes the database through _site.Sql. The ACL test leaves
 * ReportRoleMapping empty, which is why ReportTests re-inserts the mapping it needs before each
 * sign-in. SignIn is internal static so that ReportTests can reuse it.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace ReportTMS.Tests
{
    /// <summary>
    /// Sign-in, sign-out, report rights and the client texts, over HTTP against the started site.
    /// </summary>
    [Collection("site")]
    public class AuthTests
    {
        /// <summary>
        /// Tests of the same xUnit collection never run in parallel, so the SQL changes made here
        /// cannot race with those of ReportTests.
        /// </summary>
        private readonly ReportSiteFixture _site;

        public AuthTests(ReportSiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Returns the raw login response. The tests read its status and Location header, so these
        /// clients must not follow redirects. A success redirects to ReturnPath; a failure returns
        /// the login page again with status 200.
        /// </summary>
        internal static async Task<HttpResponseMessage> SignIn(HttpClient client, string email, string password)
        {
            return await client.PostAsync("/Auth/Login", new FormUrlEncodedContent(new Dictionary<string, string> { { "UserMail", email }, { "UserPassword", password }, { "ReturnPath", "/Reports/Default" } }));
        }

        [Fact]
        public async Task SignInShowsTheUserAndSignOutEndsTheSession()
        {
            var client = _site.Client();
            // AbsolutePath drops any query part of the Location, so only the target page is
            // compared.
            Assert.Equal("/Auth/Login", (await client.GetAsync("/")).Headers.Location.AbsolutePath);

            var signIn = await SignIn(client, "admin@caldetec.local", "Admin123!");
            Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);
            Assert.Equal("/Reports/Default", signIn.Headers.Location.OriginalString);
            // The decoded home page must show both the role's display text and its system name,
            // which proves that the sign-in's session is sent with the next request.
            var page = WebUtility.HtmlDecode(await client.GetStringAsync("/"));
            Assert.Contains("Sistem Yöneticisi", page);
            Assert.Contains("SystemAdministrator", page);

            // Logout redirects to the login page, and the root then redirects there again, so the
            // session no longer authenticates this client.
            Assert.Equal("/Auth/Login", (await client.GetAsync("/Auth/Logout")).Headers.Location.OriginalString);
            Assert.Equal("/Auth/Login", (await client.GetAsync("/")).Headers.Location.AbsolutePath);
        }

        [Fact]
        public async Task WrongPasswordShowsTheLoginErrorAndAnEncryptedPasswordSignsIn()
        {
            var client = _site.Client();
            // A wrong password re-renders the page with 200 instead of redirecting. The error text
            // is compared after HTML decoding, so entity-encoded letters still match.
            var wrong = await SignIn(client, "reader@caldetec.test", "report124");
            Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
            Assert.Contains("E-posta veya şifre hatalı.", WebUtility.HtmlDecode(await wrong.Content.ReadAsStringAsync()));

            // The same client then signs in with the right password; the earlier failure does not
            // block it.
            var right = await SignIn(client, "reader@caldetec.test", "report123");
            Assert.Equal("/Reports/Default", right.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task AclSavesTheMappingAndARoleWithoutTheReportIsDenied()
        {
            var admin = _site.Client();
            await SignIn(admin, "admin@caldetec.local", "Admin123!");
            // Clearing every mapping first makes the denials below independent of what
            // ReportTests.SignedIn inserted earlier.
            _site.Sql("delete from ReportRoleMapping");
            var reportId = _site.Sql("select Id from Report where Name = 'TransportOrderComparison'");
            // The ACL checkbox name is allow_{roleId}_{reportId}; for example, role Id 3 and
            // report Id 12 give allow_3_12. _site.Sql returns the scalar as a string.
            var field = $"allow_{_site.Sql("select Id from UserRole where SystemName = 'WarehouseManager'")}_{reportId}";

            var reader = _site.Client();
            await SignIn(reader, "reader@caldetec.test", "report123");
            // Two different redirects: the ACL page is refused with AccessDenied, and the unmapped
            // report is refused with PermissionDenied.
            Assert.Equal("/Auth/AccessDenied", (await reader.GetAsync("/ReportManagement/Acl")).Headers.Location.AbsolutePath);
            Assert.Equal("/Auth/PermissionDenied", (await reader.GetAsync("/Reports/TransportOrderComparison")).Headers.Location.OriginalString);
            // The JSON data action does not redirect; it only has to return nothing that contains
            // W-002. The Excel export, by contrast, redirects to PermissionDenied.
            Assert.DoesNotContain("W-002", await (await reader.PostAsync("/Reports/ExpenseData", new FormUrlEncodedContent(new Dictionary<string, string> { { "PageSize", "10" }, { "PageNumber", "1" } }))).Content.ReadAsStringAsync());
            Assert.Equal("/Auth/PermissionDenied", (await reader.PostAsync("/Reports/ExpenseExcelExport", new FormUrlEncodedContent(new Dictionary<string, string>()))).Headers.Location.OriginalString);

            // Posting only this field saves exactly that one mapping. The page then renders the
            // box as checked, and the reader gets the report with 200.
            var save = await admin.PostAsync("/ReportManagement/Acl", new FormUrlEncodedContent(new Dictionary<string, string> { { field, "true" } }));
            Assert.Equal(HttpStatusCode.Redirect, save.StatusCode);
            Assert.Contains($"name=\"{field}\" value=\"true\" checked=\"checked\"", await admin.GetStringAsync("/ReportManagement/Acl"));
            Assert.Equal(HttpStatusCode.OK, (await reader.GetAsync("/Reports/TransportOrderComparison")).StatusCode);

            // An empty form unchecks every box, so saving deletes all mappings. The count of 0 and
            // the renewed PermissionDenied confirm it, and the table is left empty.
            await admin.PostAsync("/ReportManagement/Acl", new FormUrlEncodedContent(new Dictionary<string, string>()));
            Assert.Equal("0", _site.Sql("select count(*) from ReportRoleMapping"));
            Assert.Equal("/Auth/PermissionDenied", (await reader.GetAsync("/Reports/TransportOrderComparison")).Headers.Location.OriginalString);
        }

        [Fact]
        public async Task LocalizationScriptHoldsTheTextsOfTheCulture()
        {
            // The script is served with the JavaScript media type and assigns the culture's texts
            // to window.resources as key-to-text pairs.
            var response = await _site.Client().GetAsync("/localization.js?culture=tr-tr");
            Assert.Equal("application/javascript", response.Content.Headers.ContentType.MediaType);
            var script = await response.Content.ReadAsStringAsync();
            Assert.StartsWith("window.resources = {", script.Trim());
            Assert.Contains("\"web.report.wrong.user\":\"E-posta veya şifre hatalı.\"", script);
        }

        [Fact]
        public async Task ChosenLanguageSwitchesThePagesAndTheirScript()
        {
            var client = _site.Client();
            // The login page offers en-US. Posting ChangeLanguage redirects back to returnUrl, and
            // later pages render in that culture.
            Assert.Contains("<option value=\"en-US\">", await client.GetStringAsync("/Auth/Login"));
            var change = await client.PostAsync("/Auth/ChangeLanguage", new FormUrlEncodedContent(new Dictionary<string, string> { { "culture", "en-US" }, { "returnUrl", "/Auth/Login" } }));
            Assert.Equal("/Auth/Login", change.Headers.Location.OriginalString);

            var page = await client.GetStringAsync("/Auth/Login");
            Assert.Contains("<html lang=\"en-US\">", page);
            Assert.Contains("<option value=\"en-US\" selected=\"selected\">", page);
            // The expected label text is the resource key itself, not a translated text.
            Assert.Contains("<label for=\"UserMail\">web.report.email</label>", page);
            var script = await client.GetAsync("/localization.js?culture=en-US");
            Assert.Equal(HttpStatusCode.OK, script.StatusCode);
            // The en-US script is still served with the same window.resources shape.
            Assert.StartsWith("window.resources = {", (await script.Content.ReadAsStringAsync()).Trim());
        }
    }
}
