/*
 * Drives the admin program's system screens through a signed-in HttpClient and checks the HTML or
 * grid JSON each screen answers. AdminScreen plays the browser's part: it signs in or registers,
 * reads a form's submittable fields out of the markup, posts name/value pairs and finds a grid
 * row's Id. Each test opens its own client, so tests share only the database behind the
 * AdminProgram fixture. Values a test writes are made distinct with clock ticks. Helpers fail the
 * test through xUnit asserts, so a failing page is reported with its URL, status and body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The system screens of the admin program over HTTP: system index, schedule tasks, settings,
    /// GeoNames import, documents and topics
    /// </summary>
    public class SystemScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Checks only that the index HTML contains links to the schedule task and setting lists,
        /// not that those pages answer.
        /// </summary>
        [Fact]
        public void SystemPageLinksTheSystemScreens()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var html = AdminScreen.Get(client, "/System/Index");
                Assert.Contains("href=\"/ScheduleTask/List\"", html);
                Assert.Contains("href=\"/Setting/List\"", html);
            }
        }

        /// <summary>
        /// Works on the seeded task named Clear cache and leaves it at 600 seconds and enabled, so
        /// later runs start from the same row.
        /// </summary>
        [Fact]
        public void ScheduleTaskIsEditedInTheGridAndRunNow()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-grid=\"/ScheduleTask/TaskList\"", AdminScreen.Get(client, "/ScheduleTask/List"));
                // The grid answers JSON; IdOfRow finds the Id of the object holding the task's
                // name, whether the Id comes before or after the name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/ScheduleTask/TaskList", "page", "1", "size", "50"), "\"Name\":\"Clear cache\"");

                var updated = AdminScreen.Post(client, "/ScheduleTask/TaskUpdate", "Id", id, "Name", "Clear cache", "Seconds", "900", "Enabled", "true");
                // [^}]* keeps the match inside one row object, and \b after the id stops an id of
                // 1 from matching a row whose Id is 12.
                Assert.Matches("\"Seconds\":900,\"Enabled\":true[^}]*\"Id\":" + id + "\\b", updated);

                // RunNow must answer with the redirect itself, whose Location points back at the
                // list; its body is not read.
                var run = client.GetAsync("/ScheduleTask/RunNow/" + id).Result;
                Assert.Equal("/ScheduleTask/List", run.Headers.Location.OriginalString);
                var tasks = AdminScreen.Post(client, "/ScheduleTask/TaskList", "page", "1", "size", "50");
                // LastStart must now be a JSON date shaped \/Date(n)\/; the doubled escapes match
                // the backslash written before the slash.
                Assert.Matches("\"Name\":\"Clear cache\"[^}]*\"LastStart\":\"\\\\/Date\\(\\d+\\)", tasks);
                // the grid's form posts no run times, and an edit keeps them
                var restored = AdminScreen.Post(client, "/ScheduleTask/TaskUpdate", "Id", id, "Name", "Clear cache", "Seconds", "600", "Enabled", "true");
                // Seconds goes back to 600 here, and LastEnd must directly follow LastStart within
                // the task's row.
                Assert.Matches("\"Name\":\"Clear cache\"[^}]*\"LastStart\":\"\\\\/Date\\(\\d+\\)\\\\/\",\"LastEnd\":\"\\\\/Date", restored);
            }
        }

        /// <summary>
        /// Round-trips the whole settings form as a browser would, changing only the phone number
        /// and the default unit, and checks that an untouched field such as the encryption key
        /// survives the save.
        /// </summary>
        [Fact]
        public void SettingsFormSavesEveryGroupAsPosted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var html = AdminScreen.Get(client, "/Setting/List");
                // FormOf returns every group's fields, so the post below carries the full settings
                // set rather than only the changed values.
                var form = AdminScreen.FormOf(html, "settings-form");
                Assert.Contains("<label for=\"FullTextSettings_Supported\">", html);
                // A unit of measure is inserted first, named Ton plus the clock ticks modulo
                // 100000; the default unit is then set to 0 regardless.
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureInsert", "MeasureName", "Ton" + DateTime.Now.Ticks % 100000, "MeasureCode", "T", "IsWeight", "true", "IsActive", "true");
                AdminScreen.Set(form, "TransportSettings.DefaultUnitOfMeasureId", "0");
                // The encryption key is read from the rendered form so the later check can show
                // that a save leaves it as it was.
                var key = form.First(f => f.Key == "SecuritySettings.EncryptionKey").Value;
                var phone = "0212 " + DateTime.Now.Ticks % 10000000;
                AdminScreen.Set(form, "CommonSettings.SupportPhoneNumber", phone);
                // A browser posts the name of the submit button it pressed, so an empty save pair
                // is added to the form.
                form.Add(new KeyValuePair<string, string>("save", ""));

                var saved = client.PostAsync("/Setting/List", new FormUrlEncodedContent(form)).Result;
                // A successful save redirects back to the list instead of rendering it again.
                Assert.Equal("/Setting/List", saved.Headers.Location.OriginalString);
                var again = AdminScreen.FormOf(AdminScreen.Get(client, "/Setting/List"), "settings-form");
                Assert.Equal(phone, again.First(f => f.Key == "CommonSettings.SupportPhoneNumber").Value);
                Assert.Equal(key, again.First(f => f.Key == "SecuritySettings.EncryptionKey").Value);

                // saved again unchanged, no default unit of measure stays none
                again.Add(new KeyValuePair<string, string>("save", ""));
                // Posts the re-read form with nothing changed; on the next read FormOf reports a
                // select's first option when none is marked selected, so 0 means 0 is selected or
                // listed first.
                client.PostAsync("/Setting/List", new FormUrlEncodedContent(again)).Wait();
                Assert.Equal("0", AdminScreen.FormOf(AdminScreen.Get(client, "/Setting/List"), "settings-form").First(f => f.Key == "TransportSettings.DefaultUnitOfMeasureId").Value);
            }
        }

        /// <summary>
        /// Posts the form's geonames button and expects a success notification holding three
        /// counts: one before a colon, one after it, and a third after a comma.
        /// </summary>
        [Fact]
        public void ImportFillsCitiesAndTownsFromGeoNames()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"geonames\"", AdminScreen.Get(client, "/Import/Index"));
                var result = AdminScreen.Post(client, "/Import/Index", "geonames", "geonames");
                Assert.Matches("class=\"notification success\">\\d+ [^<]*: \\d+ [^<]*, \\d+ ", result);
            }
        }

        /// <summary>
        /// One upload is used to check that the owner reads the same bytes back, that another
        /// client's delete leaves the document in place, and that the owner's delete removes it.
        /// </summary>
        [Fact]
        public void DocumentIsUploadedDownloadedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var upload = new MultipartFormDataContent();
                // The five raw bytes are sent as note.pdf, and the same array is compared byte for
                // byte on download.
                upload.Add(new ByteArrayContent(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x0a }), "file", "note.pdf");
                var json = client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result;
                // The upload answers JSON; an empty capture means no documentId came back.
                var id = Regex.Match(json, "\"documentId\":(\\d+)").Groups[1].Value;
                Assert.NotEqual("", id);

                var download = client.GetAsync("/Document/Download/" + id).Result;
                Assert.Equal(HttpStatusCode.OK, download.StatusCode);
                Assert.Equal(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x0a }, download.Content.ReadAsByteArrayAsync().Result);

                // a visitor who did not upload it cannot delete it
                using (var visitor = AdminProgram.NewClient())
                    visitor.PostAsync("/Document/DeleteTempFile", new FormUrlEncodedContent(new Dictionary<string, string> { { "id", id } })).Wait();
                // The owner can still download the document after the signed-out client's delete
                // attempt, whose answer is not checked.
                Assert.Equal(HttpStatusCode.OK, client.GetAsync("/Document/Download/" + id).Result.StatusCode);

                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/Document/DeleteTempFile", "id", id));
                // After the owner's delete, the download answers a redirect (302) instead of the
                // file.
                Assert.Equal(HttpStatusCode.Found, client.GetAsync("/Document/Download/" + id).Result.StatusCode);
            }
        }
    }

    /// <summary>
    /// Reading and posting the admin program's screens as a browser does
    /// </summary>
    internal static class AdminScreen
    {
        /// <summary>
        /// A client signed in as the seeded administrator
        /// </summary>
        public static HttpClient SignedIn(string email = AdminProgram.AdminEmail, string password = AdminProgram.AdminPassword)
        {
            // The sign-in must answer a redirect, and its response goes to
            // AdminProgram.KeepCookies before the client is returned; the caller disposes the
            // client.
            var client = AdminProgram.NewClient();
            var login = AdminProgram.SignIn(client, email, password);
            Assert.Equal(HttpStatusCode.Found, login.StatusCode);
            AdminProgram.KeepCookies(client, login);
            return client;
        }

        /// <summary>
        /// Registers a new company and its user through the register form; the client answered is signed in as that user
        /// </summary>
        public static HttpClient Register(out string email, string firstName = "ayşe")
        {
            var client = AdminProgram.NewClient();
            // Clock ticks make the e-mail, company name and tax number unique per call; TaxNumber
            // takes the last ten digits of the ticks.
            var ticks = DateTime.Now.Ticks.ToString();
            email = "register" + ticks + "@caldetec.local";
            // Starts from the register form's own fields so any other inputs it renders, hidden
            // ones included, are posted too, then overwrites the visible ones.
            var form = FormOf(Get(client, "/User/Register"), "register-form");
            Set(form, "CompanyCategoryId", "1");
            Set(form, "CompanyName", "Screen Test " + ticks);
            Set(form, "CompanyPhone", "2125550000");
            Set(form, "TaxNumber", ticks.Substring(ticks.Length - 10));
            Set(form, "FirstName", firstName);
            Set(form, "LastName", "demir");
            Set(form, "Email", email);
            Set(form, "ConfirmEmail", email);
            Set(form, "MobilePhone", "5325550000");
            Set(form, "IsAccepted", "true");
            var registered = client.PostAsync("/User/Register", new FormUrlEncodedContent(form)).Result;
            // If the answer is not a redirect, its body becomes the assertion message.
            Assert.True(registered.StatusCode == HttpStatusCode.Found, registered.Content.ReadAsStringAsync().Result);
            Assert.Equal("/User/RegisterResult", registered.Headers.Location.OriginalString);
            // The register response goes to KeepCookies, so the returned client continues as the
            // new user.
            AdminProgram.KeepCookies(client, registered);
            return client;
        }

        /// <summary>
        /// The page's HTML; the page must answer 200
        /// </summary>
        public static string Get(HttpClient client, string url)
        {
            var response = client.GetAsync(url).Result;
            var html = response.Content.ReadAsStringAsync().Result;
            // Any status other than 200 fails, redirects included, with the URL, numeric status
            // and body in the message.
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + (int)response.StatusCode + " " + html);
            return html;
        }

        /// <summary>
        /// Posts name/value pairs and returns the answer's text (a redirect's too)
        /// </summary>
        public static string Post(HttpClient client, string url, params string[] pairs)
        {
            var form = new List<KeyValuePair<string, string>>();
            // pairs must hold an even number of items alternating name and value; for example,
            // ("page","1","size","50") posts page=1 and size=50.
            for (var i = 0; i < pairs.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            var response = client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            // Anything below 400 passes, so a 302 answer's body is returned too; 4xx and 5xx
            // answers fail with the URL, status and body.
            Assert.True((int)response.StatusCode < 400, url + ": " + (int)response.StatusCode + " " + text);
            return text;
        }

        /// <summary>
        /// The Id of the grid row (GridModel JSON) that holds the text, e.g. "Name":"Clear cache"
        /// </summary>
        public static string IdOfRow(string json, string text)
        {
            // An ordinal search finds the first occurrence of the text, and the text must be
            // present.
            var at = json.IndexOf(text, StringComparison.Ordinal);
            Assert.True(at >= 0, text + " not in " + json);
            // Walks back to the '{' that opens the object holding the text: each '}' passed raises
            // open, and a '{' met while open is above zero closes one nested object instead of
            // stopping the walk. In {"Sub":{"Id":3},"Name":"x"} a search from Name passes '}',
            // then the '{' of Sub, and stops at the first brace.
            for (var open = 0; json[at] != '{' || open-- > 0; at--)
                open += json[at] == '}' ? 1 : 0;
            var depth = 0;
            // Scans forward and tests for "Id": only at depth 0, so a nested object's Id is
            // skipped; the loop ends once depth drops below zero at the row's closing brace. The
            // leading quote in "Id": keeps keys such as "TransportVehicleId" from matching.
            for (var i = at + 1; depth >= 0; i++)
            {
                if (depth == 0 && string.CompareOrdinal(json, i, "\"Id\":", 0, 5) == 0)
                    return Regex.Match(json.Substring(i), "^\"Id\":(\\d+)").Groups[1].Value;
                depth += json[i] == '{' ? 1 : json[i] == '}' ? -1 : 0;
            }
            // Reached when the row object holds no top-level Id.
            return null;
        }

        /// <summary>
        /// The name/value pairs a browser submits for the form with the id: inputs, checked boxes, selected options
        /// and text areas, those of disabled field sets left out
        /// </summary>
        public static List<KeyValuePair<string, string>> FormOf(string html, string formId)
        {
            // The form's id attribute must be present, because the slice runs from it to the next
            // </form>.
            var start = html.IndexOf("id=\"" + formId + "\"", StringComparison.Ordinal);
            var form = html.Substring(start, html.IndexOf("</form>", start, StringComparison.Ordinal) - start);
            // A fieldset whose opening tag contains disabled is cut out, matching lazily up to the
            // next </fieldset>, so none of its fields are posted.
            form = Regex.Replace(form, "<fieldset[^>]* disabled.*?</fieldset>", "", RegexOptions.Singleline);
            var fields = new List<KeyValuePair<string, string>>();
            // One pass finds select and textarea elements with their content, and input tags;
            // group 2 holds the attributes of the first kind, group 4 those of an input.
            foreach (Match element in Regex.Matches(form, "<(select|textarea)\\b([^>]*)>(.*?)</\\1>|<input\\b([^>]*)>", RegexOptions.Singleline))
            {
                var attributes = element.Groups[2].Success ? element.Groups[2].Value : element.Groups[4].Value;
                var name = Attribute(attributes, "name");
                // An input without a type counts as text.
                var type = Attribute(attributes, "type") ?? "text";
                // Unnamed fields and file inputs are skipped, and a checkbox or radio is kept only
                // when its attribute text contains checked.
                if (name == null || type == "file" || ((type == "checkbox" || type == "radio") && !attributes.Contains("checked")))
                    continue;
                // A textarea posts its HTML-decoded content with leading line breaks trimmed; an
                // input posts its decoded value, or an empty string if it has none.
                if (element.Groups[1].Value == "select")
                {
                    var options = Regex.Matches(element.Groups[3].Value, "<option\\b([^>]*)>").Cast<Match>().Select(o => o.Groups[1].Value).ToList();
                    var selected = options.Where(o => o.Contains("selected")).ToList();
                    // A single select with no option marked selected posts its first option; a
                    // multiple select then posts nothing.
                    if (selected.Count == 0 && !attributes.Contains("multiple") && options.Count > 0)
                        selected.Add(options[0]);
                    // Each selected option gives one pair, so a multiple select yields repeated
                    // names; an option without a value attribute posts an empty string.
                    fields.AddRange(selected.Select(o => new KeyValuePair<string, string>(name, Attribute(o, "value") ?? "")));
                }
                else
                    fields.Add(new KeyValuePair<string, string>(name, element.Groups[1].Value == "textarea" ? WebUtility.HtmlDecode(element.Groups[3].Value.TrimStart('\r', '\n')) : Attribute(attributes, "value") ?? ""));
            }
            return fields;
        }

        /// <summary>
        /// Replaces the value of the field, or adds it
        /// </summary>
        public static void Set(List<KeyValuePair<string, string>> form, string name, string value)
        {
            // Every earlier pair with the name is removed first, so a multi-valued field ends up
            // with one value, appended at the end of the list.
            form.RemoveAll(f => f.Key == name);
            form.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// The newest e-mail for the recipient whose (decoded) text holds the text, from the SMTP sink's folder (waits up
        /// to 10 s)
        /// </summary>
        public static string MailTo(string recipient, string text)
        {
            // Climbs from the test assembly's folder until it reaches a directory holding
            // stubs/Smtp; mails are then read as files from bin/mail/new under it.
            var root = Path.GetDirectoryName(typeof(AdminScreen).Assembly.Location);
            while (!Directory.Exists(Path.Combine(root, "stubs", "Smtp")))
                root = Path.GetDirectoryName(root);
            var folder = Path.Combine(root, "stubs", "Smtp", "bin", "mail", "new");
            // Twenty tries with a 500 ms sleep after each give the 10 s; the sleep sits in the
            // iterator, so it also runs after the last try, before null is returned.
            for (var i = 0; i < 20; i++, System.Threading.Thread.Sleep(500))
            {
                // Files are ordered by last write time, and LastOrDefault takes the newest one
                // whose decoded text contains both the recipient and the text.
                var mail = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(File.GetLastWriteTime).Select(f => Decoded(File.ReadAllText(f)))
                    .LastOrDefault(m => m.Contains(recipient) && m.Contains(text)) : null;
                if (mail != null)
                    return mail;
            }
            return null;
        }

        private static string Decoded(string mail)
        {
            // The split cuts at every blank line; part 0 is the header block and the remaining
            // parts are the body.
            var parts = Regex.Split(mail, "\r?\n\r?\n");
            // Only a header block that declares base64 is decoded: the body parts are joined,
            // trimmed and read as UTF-8, with the headers kept in front so the recipient check
            // still finds them. Any other mail is returned as it is.
            return parts.Length > 1 && parts[0].Contains("Content-Transfer-Encoding: base64")
                ? parts[0] + "\n\n" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(parts.Skip(1)).Trim()))
                : mail;
        }

        private static string Attribute(string attributes, string name)
        {
            // Only double-quoted values are read, and the value is HTML-decoded; null when the
            // attribute is absent lets callers apply their own default.
            var match = Regex.Match(attributes, "\\b" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }
    }
}
