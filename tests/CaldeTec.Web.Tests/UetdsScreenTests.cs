/*
 * Drives the UETDS admin screens through a signed-in HTTP client and checks the HTML and JSON they
 * return. The screens covered are load types, cancel codes, notification statuses and the
 * notification list with its Excel export. Each test opens its own client and builds names from
 * the current tick count, so reruns against the same database do not meet rows left by earlier
 * runs. Ids are read back from the DataList grid responses after a create, and the later edit, log
 * and delete steps post with those ids, so each test's steps must run in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The UETDS screens over HTTP: load types, cancel codes, notification statuses and the notifications
    /// </summary>
    public class UetdsScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Taken from DirectoryScreenTests, so both classes look for the same marker in a
        /// successful save response.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void LoadTypeIsCreatedOnceEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"uetdsloadtype-grid\"", AdminScreen.Get(client, "/UETDSLoadType/List"));
                AdminScreen.Get(client, "/UETDSLoadType/Create");
                // Tick-based name, e.g. "Load638000000012345678", unique per run, so the duplicate
                // check below is hit only by this test's own first create.
                var name = "Load" + DateTime.UtcNow.Ticks;
                Assert.Contains(Saved, AdminScreen.Post(client, "/UETDSLoadType/Create", "LoadTypeCode", "12", "LoadTypeName", name, "save", ""));
                // Posting the same code and name a second time is refused with a validation
                // summary, so code and name must be unique among live load types.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/UETDSLoadType/Create", "LoadTypeCode", "12", "LoadTypeName", name, "save", ""));
                // The grid search returns JSON rows, and the row holding this exact LoadTypeName
                // fragment gives the id that the edit and delete below use.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UETDSLoadType/UETDSLoadTypeDataList", "SearchName", name), "\"LoadTypeName\":\"" + name + "\"");
                AdminScreen.Get(client, "/UETDSLoadType/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/UETDSLoadType/Edit", "Id", id, "LoadTypeCode", "13", "LoadTypeName", name + "E", "save", ""));
                // Searching by the old name still finds the edited one ("...E"), so SearchName
                // matches a part of the name, not the whole.
                Assert.Contains("\"LoadTypeName\":\"" + name + "E\"", AdminScreen.Post(client, "/UETDSLoadType/UETDSLoadTypeDataList", "SearchName", name));
                // an edit that keeps the code and name is saved
                Assert.Contains(Saved, AdminScreen.Post(client, "/UETDSLoadType/Edit", "Id", id, "LoadTypeCode", "13", "LoadTypeName", name + "E", "save", ""));
                Assert.Contains("\"isSuccess\":true", AdminScreen.Post(client, "/UETDSLoadType/DeleteItem", "id", id));
                // Because the search matches parts of names, this one check also proves the edited
                // "...E" row is gone.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/UETDSLoadType/UETDSLoadTypeDataList", "SearchName", name));
                // the deleted load type's code and name can be created again
                Assert.Contains(Saved, AdminScreen.Post(client, "/UETDSLoadType/Create", "LoadTypeCode", "13", "LoadTypeName", name + "E", "save", ""));
            }
        }

        [Fact]
        public void CancelCodesAreListed()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"uetdstransportnotificationcancelcode-grid\"", AdminScreen.Get(client, "/UETDSTransportNotificationCancelCode/List"));
                Assert.Contains("\"CancelCode\":", AdminScreen.Post(client, "/UETDSTransportNotificationCancelCode/UETDSTransportNotificationCancelCodeDataList"));
            }
        }

        [Fact]
        public void NotificationStatusIsCreatedAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"uetdstransportnotificationstatus-grid\"", AdminScreen.Get(client, "/UETDSTransportNotificationStatus/List"));
                AdminScreen.Get(client, "/UETDSTransportNotificationStatus/Create");
                var name = "Status" + DateTime.UtcNow.Ticks;
                // An empty StatusColorCode fails with a field-level error, and the next post with
                // the same name still saves, so the rejected post left no row behind.
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/UETDSTransportNotificationStatus/Create", "StatusName", name, "StatusColorCode", "", "save", ""));
                Assert.Contains(Saved, AdminScreen.Post(client, "/UETDSTransportNotificationStatus/Create", "StatusName", name, "StatusColorCode", "#00aa00", "save", ""));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UETDSTransportNotificationStatus/UETDSTransportNotificationStatusDataList", "SearchName", name), "\"StatusName\":\"" + name + "\"");
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/UETDSTransportNotificationStatus/Edit/" + id), "uetdstransportnotificationstatus-form");
                // an edit saved with save-and-continue is logged
                Func<int> logged = () => int.Parse(System.Text.RegularExpressions.Regex.Match(AdminScreen.Post(client, "/Report/ListActivityLogReport", "page", "1", "size", "1", "SearchUserId", "1"), "\"Total\":(\\d+)").Groups[1].Value);
                var before = logged();
                // The edit form is reposted unchanged apart from the save-continue button, so only
                // the logging of the save is under test here.
                AdminScreen.Set(fields, "save-continue", "");
                Assert.Contains(Saved, client.PostAsync("/UETDSTransportNotificationStatus/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal(before + 1, logged());
                // Only one submit button may be posted, so save-continue is removed before save is
                // set.
                fields.RemoveAll(f => f.Key == "save-continue");
                AdminScreen.Set(fields, "StatusName", name + "E");
                AdminScreen.Set(fields, "save", "");
                // The response to the plain save is searched for the new name in an input's value
                // attribute.
                Assert.Contains("value=\"" + name + "E\"", client.PostAsync("/UETDSTransportNotificationStatus/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains("\"StatusName\":\"" + name + "E\"", AdminScreen.Post(client, "/UETDSTransportNotificationStatus/UETDSTransportNotificationStatusDataList", "SearchName", name));
            }
        }

        [Fact]
        public void NotificationsAreListedAndExported()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"exportexcel-all\"", AdminScreen.Get(client, "/UETDSTransportNotification/List"));
                Assert.Contains("\"Total\":", AdminScreen.Post(client, "/UETDSTransportNotification/UETDSTransportNotificationDataList"));
                // Posting the export button's name, seen on the list page above, to the List
                // address asks for the whole list as an Excel file.
                var export = client.PostAsync("/UETDSTransportNotification/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "exportexcel-all", "" } })).Result;
                // Only the first two bytes of the response are compared, with a fixed file
                // signature, not the workbook's contents.
                Assert.Equal(new byte[] { 0x50, 0x4b }, export.Content.ReadAsByteArrayAsync().Result.Take(2));
            }
        }
    }
}
