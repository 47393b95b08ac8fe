/*
 * Drives the company-category, company and licence screens through a signed-in client. NewCategory
 * first creates a licence, then a category that asks for it, and renames the category; NewCompany
 * posts the administrator's registration form through Register and reads the company's id back
 * from the data list. The tests walk a company through rejection, approval, blocking and edits,
 * follow the welcome mail to a sign-in, and upload a licence document that is listed and then
 * rejected. SentMail runs the scheduled mail task before reading the sink, so a mail is looked for
 * only after that run has been requested. Every name carries the UTC tick count, whose last ten
 * digits also fill tax numbers, codes and mailbox names.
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
    /// The company screens over HTTP: company categories, companies registered by the administrator,
    /// their approval, blocking, details and licence uploads, the company finder
    /// </summary>
    public class CompanyScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Shares the saved-notice marker of the directory tests.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void CategoryIsCreatedWithItsRolesShownAndEditedWithItsLicences()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"companycategory-grid\"", AdminScreen.Get(client, "/CompanyCategory/List"));
                var name = "Category" + DateTime.UtcNow.Ticks;
                var id = NewCategory(client, name);
                // The detail must show the shipper administrator role posted by NewCategory, and
                // the drop-down source must list the category under its E-suffixed name.
                Assert.Contains("ShipperAdministrator", AdminScreen.Get(client, "/CompanyCategory/Detail/" + id));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/CompanyCategory/AllCompanyCategories", "label", "", "selectedId", "0"));
                // An empty category name must fail with a field error.
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/CompanyCategory/Create", "CategoryName", "", "IsActive", "true", "save", ""));
            }
        }

        [Fact]
        public void CompanyIsRegisteredByTheAdministrator()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"CompanyCategoryId\"", AdminScreen.Get(client, "/Company/Create"));
                var name = "COMPANY" + DateTime.UtcNow.Ticks;
                // Category 1 is used as it stands; Register returns the answer body, which must
                // hold the saved notice.
                Assert.Contains(Saved, Register(client, name, "1"));
                Assert.Contains(name, AdminScreen.Post(client, "/Company/CompanyDataList", "SearchCompanyName", name));

                // the welcome mail names the new administrator and carries the password that signs them in
                var email = name.Substring(name.Length - 10) + "@company.test";
                // The text searched for is the first and last names Register posts, with their
                // initials capitalised.
                var mail = SentMail(client, email, "Ayşe Demir");
                Assert.True(mail != null, "no welcome mail to " + email);
                // The password runs from the label to the next tag or whitespace and is
                // HTML-decoded, since the mail body is HTML.
                var password = WebUtility.HtmlDecode(Regex.Match(mail, "şifre: ([^<\\s]+)").Groups[1].Value);
                // A new, unsigned client signs in with it; a Found status, a redirect, is the
                // success answer.
                Assert.Equal(HttpStatusCode.Found, AdminProgram.SignIn(AdminProgram.NewClient(), email, password).StatusCode);
            }
        }

        [Fact]
        public void CompanyIsRejectedApprovedBlockedAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"company-pending-grid\"", AdminScreen.Get(client, "/Company/List"));
                var name = "COMPANY" + DateTime.UtcNow.Ticks;
                // This company is registered in category 2.
                var id = NewCompany(client, name, "2");

                // Rejecting with a message answers valid true and takes the company out of the
                // data list.
                Assert.Contains("\"valid\":true", AdminScreen.Post(client, "/Company/ProcessCompanyActivation", "id", id, "approving", "false", "rejectMessage", "Eksik belge"));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Company/CompanyDataList", "SearchCompanyName", name));
                AdminScreen.Post(client, "/Company/ProcessCompanyActivation", "id", id, "approving", "true");
                // After approval the company appears in the general list, read with size 1000.
                Assert.Contains(name, AdminScreen.Post(client, "/Company/CompanyList", "size", "1000"));
                AdminScreen.Post(client, "/Company/ProcessCompanyActivation", "id", id, "approving", "true");
                // Blocking answers valid true and must set IsBlocked on the company's row.
                Assert.Contains("\"valid\":true", AdminScreen.Post(client, "/Company/ProcessCompanyAccount", "id", id, "blocking", "true"));
                // The pattern allows anything but an opening brace between the name and the flag,
                // so both must sit in the same JSON row.
                Assert.Matches("\"CompanyName\":\"" + name + "\"[^{]*\"IsBlocked\":true", AdminScreen.Post(client, "/Company/CompanyDataList", "SearchCompanyName", name));

                var edit = AdminScreen.Get(client, "/Company/Edit/" + id);
                // The edit page carries a form posting to the block action.
                Assert.Contains("action=\"/Company/ProcessCompanyAccount\"", edit);
                // a registered company has no tax office yet: its forms ask for it before they post
                Assert.Matches("name=\"TaxOffice\"[^>]*required", edit);
                Assert.Matches("name=\"TaxOffice\"[^>]*required", AdminScreen.Get(client, "/Company/CompanyInfo/" + id));
                var fields = AdminScreen.FormOf(edit, "company-form");
                // An empty address is posted first and must still answer a success notice; the
                // second post then sets one.
                AdminScreen.Set(fields, "Address", "");
                AdminScreen.Set(fields, "TaxOffice", "beşiktaş");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains("class=\"notification success\"", client.PostAsync("/Company/CompanyInfo", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                AdminScreen.Set(fields, "Address", "yeni adres");
                Assert.Contains("class=\"notification success\"", client.PostAsync("/Company/CompanyInfo", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // The address posted in lower case must come back in title case, e.g. yeni adres
                // shown as Yeni Adres.
                Assert.Contains("Yeni Adres", AdminScreen.Get(client, "/Company/CompanyInfo/" + id));

                var companyEdit = AdminScreen.Get(client, "/Company/CompanyEdit/" + id);
                // The company edit form asks for the tax office as well, even after one was saved
                // through the info form.
                Assert.Matches("name=\"TaxOffice\"[^>]*required", companyEdit);
                fields = AdminScreen.FormOf(companyEdit, "company-form");
                AdminScreen.Set(fields, "CompanyName", name + "E");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/Company/CompanyEdit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                var detail = AdminScreen.Get(client, "/Company/Detail/" + id);
                Assert.Contains(name + "E", detail);
                Assert.Contains("id=\"companyuserslist\"", detail);
                // The users list must contain a user with an address at the test domain, the
                // administrator Register created.
                Assert.Contains("@company.test", AdminScreen.Post(client, "/Company/CompanyUsersList?companyId=" + id));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/Company/CompanyFinderList", "SearchCompanyName", name));
                Assert.Contains("id=\"company-grid\"", AdminScreen.Get(client, "/Company/CompanyFinder"));
            }
        }

        [Fact]
        public void LicenceUploadedForACompanyIsListedAndRejected()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "LICENCE" + DateTime.UtcNow.Ticks;
                var category = NewCategory(client, name);
                var company = NewCompany(client, name, category);
                // The licence id is taken from the drop-down JSON entry whose name starts with the
                // name, an E and an opening parenthesis, as NewCategory named the licence.
                var licence = Regex.Match(AdminScreen.Post(client, "/TransportationLicense/AllTransportationLicenses", "label", "", "selectedId", "0"), "\"id\":\"(\\d+)\",\"name\":\"" + name + "E \\(").Groups[1].Value;

                var upload = new MultipartFormDataContent();
                // The file body is five fixed bytes sent under a .pdf file name; the upload
                // answers the new document's id as JSON.
                upload.Add(new ByteArrayContent(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x0a }), "file", "licence.pdf");
                var document = Regex.Match(client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
                // Links the uploaded document to the company as the given licence; the answer must
                // be valid true.
                Assert.Contains("\"valid\":true", AdminScreen.Post(client, "/Company/InsertCompanyTransportationLicense", "documentId", document, "licenseId", licence, "companyId", company));

                // The grid's data-edit attribute holds the upload page's link prefix; it is
                // HTML-decoded and the company id appended.
                var link = Regex.Match(AdminScreen.Get(client, "/Company/CompanyTransportationLicenses"), "id=\"company-grid\"[^>]*data-edit=\"([^\"]*)\"").Groups[1].Value;
                Assert.Contains("id=\"company-uploads-grid\"", AdminScreen.Get(client, WebUtility.HtmlDecode(link) + company));
                var uploads = AdminScreen.Post(client, "/Company/CompanyTransportationLicenseUploadsList?companyId=" + company);
                Assert.Contains("\"DocumentId\":" + document, uploads);
                var id = AdminScreen.IdOfRow(uploads, "\"DocumentId\":" + document);
                // Rejecting the upload with a message must take it out of the company's uploads
                // list.
                Assert.Contains("\"valid\":true", AdminScreen.Post(client, "/Company/ProcessCompanyTransportationLicenseUpload", "id", id, "approving", "false", "rejectMessage", "Okunmuyor"));
                Assert.DoesNotContain("\"DocumentId\":" + document, AdminScreen.Post(client, "/Company/CompanyTransportationLicenseUploadsList?companyId=" + company));
                Assert.Contains("id=\"company-grid\"", AdminScreen.Get(client, "/Company/TransportationLicenses"));
            }
        }

        /// <summary>
        /// A new category for shipper administrators, then edited to ask for a new licence; returns its id
        /// </summary>
        private static string NewCategory(HttpClient client, string name)
        {
            // The licence code is the name's last ten characters, and the licence is named with an
            // E suffix so its drop-down entry can be matched below.
            AdminScreen.Post(client, "/TransportationLicense/TransportationLicenseInsert", "LicenseName", name + "E", "LicenseCode", name.Substring(name.Length - 10), "IsActive", "true");
            var licence = Regex.Match(AdminScreen.Post(client, "/TransportationLicense/AllTransportationLicenses", "label", "", "selectedId", "0"), "\"id\":\"(\\d+)\",\"name\":\"" + name + "E \\(").Groups[1].Value;
            // The category is created for shippers with UserRoleIds 9 and the new licence.
            Assert.Contains(Saved, AdminScreen.Post(client, "/CompanyCategory/Create", "CategoryName", name, "CategoryIconClass", "fa-truck", "IsShipper", "true", "IsActive", "true",
                "UserRoleIds", "9", "TransportationLicenseIds", licence, "save", ""));
            // The id is read from the category list asked for with size 1000.
            var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/CompanyCategory/CompanyCategoryList", "size", "1000"), "\"CategoryName\":\"" + name + "\"");
            // The edit page must select the licence posted on create.
            Assert.Equal(licence, CustomerScreenTests.Selected(AdminScreen.Get(client, "/CompanyCategory/Edit/" + id), "TransportationLicenseIds"));
            // The edit renames the category with an E suffix and posts the same roles and licence
            // again.
            Assert.Contains(Saved, AdminScreen.Post(client, "/CompanyCategory/Edit", "Id", id, "CategoryName", name + "E", "CategoryIconClass", "fa-truck", "IsShipper", "true", "IsActive", "true",
                "UserRoleIds", "9", "TransportationLicenseIds", licence, "save", ""));
            return id;
        }

        /// <summary>
        /// Runs the task that sends the queued e-mails; the newest one the SMTP sink holds for the recipient with the text
        /// </summary>
        internal static string SentMail(HttpClient client, string recipient, string text)
        {
            // The task is found by its name on the first page of 50 tasks; the run request is
            // waited on before the sink is read.
            var task = AdminScreen.IdOfRow(AdminScreen.Post(client, "/ScheduleTask/TaskList", "page", "1", "size", "50"), "\"Name\":\"Send e-mails\"");
            client.GetAsync("/ScheduleTask/RunNow/" + task).Wait();
            return AdminScreen.MailTo(recipient, text);
        }

        /// <summary>
        /// Posts the administrator's registration form for a company in the category (its address is the seeded
        /// preselected country's first town)
        /// </summary>
        private static string Register(HttpClient client, string name, string category)
        {
            // The last ten characters of the name, all tick digits, serve as tax number and
            // mailbox name.
            var ticks = name.Substring(name.Length - 10);
            // IsAccepted is posted as true, and the answer body is returned as text whatever its
            // status.
            return client.PostAsync("/Company/Create", new FormUrlEncodedContent(new Dictionary<string, string> { { "CompanyCategoryId", category }, { "CompanyName", name },
                { "CompanyPhone", "2125550000" }, { "TaxNumber", ticks }, { "Email", ticks + "@company.test" }, { "ConfirmEmail", ticks + "@company.test" }, { "FirstName", "ayşe" },
                { "LastName", "demir" }, { "MobilePhone", "5325550000" }, { "IsAccepted", "true" } })).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The id of a company the administrator registered (whatever the registration answered after saving it)
        /// </summary>
        private static string NewCompany(HttpClient client, string name, string category)
        {
            // The registration answer is ignored; the id is read from the data list by the exact
            // company name.
            Register(client, name, category);
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/Company/CompanyDataList", "SearchCompanyName", name), "\"CompanyName\":\"" + name + "\"");
        }
    }
}
