/*
 * Checks the bonus admin screens over HTTP with the signed-in client. NewBonus posts a bonus form
 * with a fresh destination and vehicle type, then reads the first detail's id from the redirect it
 * answers with. The first test finds the bonus by its tick-suffixed name and fills the exported
 * Excel template with values taken from the template's own sheets. It imports that template and
 * deletes both bonuses. The second test saves an amount band on the detail form, changes the
 * amount and upper bound through their grid calls, and adds and deletes a second bonus type. It
 * then checks that a registered company's user is refused each change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The bonus screens over HTTP: bonuses, their details (bonus types with amount bands) and the amount
    /// updates
    /// </summary>
    public class BonusScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void BonusIsCreatedWithItsFirstDetailShownExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"bonus-grid\"", AdminScreen.Get(client, "/Bonus/List"));
                var name = "Prim" + DateTime.UtcNow.Ticks;
                var detail = NewBonus(client, name);
                // The bonus id comes from the list, found by its exact name; NewBonus returned
                // only the detail id.
                var bonus = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Bonus/BonusDataList", "NameForSearch", name), "\"Name\":\"" + name + "\"");
                Assert.Contains("/BonusDetail/Edit/" + detail, AdminScreen.Get(client, "/Bonus/Detail/" + bonus));

                // NewBonus picked the first transfer type on the create page, so the detail must
                // show that option as selected.
                Assert.Equal(CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/Bonus/Create"), "TransferTypeId"), CustomerScreenTests.Selected(AdminScreen.Get(client, "/BonusDetail/Edit/" + detail), "TransferTypeId"));

                // the template filled as a user does: its first transfer and bonus types, the destination as its lookup sheet writes it
                var template = client.PostAsync("/Bonus/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "exportExcelTemplate", "" } })).Result.Content.ReadAsByteArrayAsync().Result;
                // Only the first two bytes are compared with a fixed pair before the bytes are
                // opened as a workbook.
                Assert.Equal(new byte[] { 0x50, 0x4b }, template.Take(2));
                using (var workbook = new ExcelPackage(new MemoryStream(template)))
                {
                    var sheets = workbook.Workbook.Worksheets;
                    // Single throws when no cell, or more than one, ends with " - " plus the name,
                    // so the destination must be listed exactly once.
                    var destination = sheets[4].Cells.Select(c => c.Text).Single(t => t.EndsWith(" - " + name));
                    // The values for one data row: a new name ending in t, the text in row 2,
                    // column 1 of sheets 2 and 3, the destination cell, then fixed text, dates and
                    // numbers.
                    var row = new object[] { name + "t", sheets[2].Cells[2, 1].Text, sheets[3].Cells[2, 1].Text, destination, name, "", "Sefer primi", "2031-01-01", "2031-12-31", "10", "100" };
                    // Writes into row 2 of the first data sheet, columns 1 to 11 in row order.
                    for (var i = 0; i < row.Length; i++)
                        sheets[1].Cells[2, i + 1].Value = row[i];
                    // The edited package is saved back to bytes, which are then uploaded in place
                    // of the export.
                    template = workbook.GetAsByteArray();
                }
                Assert.Contains("\"isSucess\":true", AdminScreen.Post(client, "/Bonus/InsertFromTemplate", "documentId", CustomerScreenTests.UploadWorkbook(client, template)));
                // The search uses the name as typed, but the row is matched in lower case. For
                // example, Prim638500000012345678t is listed as prim638500000012345678t.
                var imported = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Bonus/BonusDataList", "NameForSearch", name + "t"), "\"Name\":\"" + name.ToLowerInvariant() + "t\"");
                AdminScreen.Post(client, "/Bonus/BonusDelete", "id", imported);

                AdminScreen.Post(client, "/Bonus/BonusDelete", "id", bonus);
                // Checking for the plain name also covers the imported name, which starts with it.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Bonus/BonusDataList", "NameForSearch", name));
            }
        }

        [Fact]
        public void DetailGetsAmountBandsThatAreUpdatedAndAnotherBonusTypeThatIsDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("href=\"/BonusDetail/Edit\"", AdminScreen.Get(client, "/BonusDetail/Index"));
                var name = "Prim" + DateTime.UtcNow.Ticks;
                var detail = NewBonus(client, name);

                // The query asks for one row; only band index 0 is filled below.
                var page = AdminScreen.Get(client, "/BonusDetail/Edit/" + detail + "?rows=1");
                var fields = AdminScreen.FormOf(page, "bonusdetail-form");
                // The option CustomerScreenTests.Selected gives for index 1 is the one saved, and
                // it must come back as the selected transfer type.
                var transferType = CustomerScreenTests.Selected(page, "TransferTypeId", 1);
                AdminScreen.Set(fields, "TransferTypeId", transferType);
                // One band, from 1 to 10, with an amount of 100.
                AdminScreen.Set(fields, "BonusAmounts[0].PortionLowerBound", "1");
                AdminScreen.Set(fields, "BonusAmounts[0].PortionUpperBound", "10");
                AdminScreen.Set(fields, "BonusAmounts[0].PortionAmount", "100");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(DirectoryScreenTests.Saved, client.PostAsync("/BonusDetail/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                var edit = AdminScreen.Get(client, "/BonusDetail/Edit/" + detail);
                Assert.Equal(transferType, CustomerScreenTests.Selected(edit, "TransferTypeId"));
                // Reads the saved band's hidden id. Groups[1] is empty when there is no match, so
                // the next assert fails if the band wasn't stored.
                var amount = Regex.Match(edit, "name=\"BonusAmounts\\[0\\]\\.Id\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value;
                Assert.NotEqual("", amount);

                Assert.Contains("true", AdminScreen.Post(client, "/BonusAmount/UpdateBonusAmountValue", "CurrentAmountId", amount, "AmountValue", "125"));
                // Only the start of the value is matched, so a formatted 125 with decimals also
                // passes.
                Assert.Contains("value=\"125", AdminScreen.Get(client, "/BonusDetail/Edit/" + detail));
                Assert.Contains("true", AdminScreen.Post(client, "/BonusDetail/UpdateBonusUpperBoundValue", "BonusDetailId", detail, "UpperBoundLimit", "20"));

                // The bonus id is read from the hidden BonusId field of the detail edit page.
                var bonus = Regex.Match(edit, "name=\"BonusId\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value;
                var addPage = AdminScreen.Get(client, "/BonusDetail/AddNewBonusType?bonusId=" + bonus);
                var add = AdminScreen.FormOf(addPage, "bonusdetail-form");
                AdminScreen.Set(add, "BonusTypeId", CustomerScreenTests.FirstOption(addPage, "BonusTypeId"));
                AdminScreen.Set(add, "TransferTypeId", CustomerScreenTests.FirstOption(addPage, "TransferTypeId"));
                // A fresh vehicle type, named with a B suffix.
                AdminScreen.Set(add, "TransportVehicleTypeId", VehicleScreenTests.NewVehicleType(client, name + "B"));
                var added = client.PostAsync("/BonusDetail/AddNewBonusType", new FormUrlEncodedContent(add)).Result;
                // A saved type answers with a Location header; if there is none, the page body
                // becomes the failure message.
                Assert.True(added.Headers.Location != null, added.Content.ReadAsStringAsync().Result);
                // The new detail's id is taken from the Location path.
                var second = Regex.Match(added.Headers.Location.OriginalString, "/BonusDetail/Edit/(\\d+)").Groups[1].Value;
                Assert.Contains("/BonusDetail/Edit/" + second, AdminScreen.Get(client, "/Bonus/Detail/" + bonus));
                Assert.Contains("true", AdminScreen.Post(client, "/Bonus/DeleteBonusDetail", "bonusdetailid", second));
                // The closing quote stops a longer id from matching. For example, deleting 12 must
                // not fail because /BonusDetail/Edit/123 is still linked.
                Assert.DoesNotContain("/BonusDetail/Edit/" + second + "\"", AdminScreen.Get(client, "/Bonus/Detail/" + bonus));
                // a bonus type added with no transfer type chosen is created all the same
                AdminScreen.Set(add, "TransferTypeId", "");
                added = client.PostAsync("/BonusDetail/AddNewBonusType", new FormUrlEncodedContent(add)).Result;
                Assert.True(added.Headers.Location != null, added.Content.ReadAsStringAsync().Result);

                // a registered company's user, without the bonus permission, changes no detail nor amount
                string email;
                using (var other = AdminScreen.Register(out email))
                {
                    // The forms scraped by the admin are posted unchanged, so only the user
                    // differs.
                    Assert.Contains("id=\"access-denied\"", other.PostAsync("/BonusDetail/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                    Assert.Contains("id=\"access-denied\"", other.PostAsync("/BonusDetail/AddNewBonusType", new FormUrlEncodedContent(add)).Result.Content.ReadAsStringAsync().Result);
                    // The grid updates answer with text naming ManageBonus instead of the
                    // access-denied page.
                    Assert.Contains("ManageBonus", AdminScreen.Post(other, "/BonusDetail/UpdateBonusUpperBoundValue", "BonusDetailId", detail, "UpperBoundLimit", "30"));
                    Assert.Contains("ManageBonus", AdminScreen.Post(other, "/BonusAmount/UpdateBonusAmountValue", "CurrentAmountId", amount, "AmountValue", "126"));
                }
            }
        }

        /// <summary>
        /// A new bonus made through its form (a destination, the first bonus and transfer types, a new vehicle type);
        /// returns the id of the detail it opens with
        /// </summary>
        private static string NewBonus(HttpClient client, string name)
        {
            // The destination is loading but not unloading, and it gets a new town, region,
            // customer and type of its own.
            var destination = DestinationScreenTests.NewDestination(client, name, true, false);
            // The create page is read only for the first BonusTypeId and TransferTypeId options.
            var create = AdminScreen.Get(client, "/Bonus/Create");
            var created = client.PostAsync("/Bonus/Create", new FormUrlEncodedContent(new Dictionary<string, string> { { "Name", name }, { "Description", "Sefer primi" },
                { "TransportDestinationId", destination }, { "BonusTypeId", CustomerScreenTests.FirstOption(create, "BonusTypeId") }, { "TransferTypeId", CustomerScreenTests.FirstOption(create, "TransferTypeId") },
                { "TransportVehicleTypeId", VehicleScreenTests.NewVehicleType(client, name) }, { "StartDate", "2030-01-01T00:00" }, { "EndDate", "2030-12-31T00:00" }, { "save", "" } })).Result;
            Assert.True(created.Headers.Location != null, created.Content.ReadAsStringAsync().Result);
            // Groups[1] is empty when the Location has no /BonusDetail/Edit/ id.
            return Regex.Match(created.Headers.Location.OriginalString, "/BonusDetail/Edit/(\\d+)").Groups[1].Value;
        }
    }
}
