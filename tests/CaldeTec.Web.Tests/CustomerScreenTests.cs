/*
 * Drives the customer, rate-card and clearance screens through a signed-in client, and holds the
 * helpers that the other screen tests reuse. Each test first builds what it needs through forms (a
 * town, destinations, a customer), then reads the new ids back from the JSON lists. It then edits,
 * exports or imports, and deletes what it made. FirstOption and Selected read drop-down values out
 * of rendered HTML with regular expressions, and UploadWorkbook posts Excel bytes to the document
 * upload and returns the document id the import actions take. Every name carries the UTC tick
 * count so rows of one run stay apart from earlier ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The customer screens over HTTP: customers, their rate cards and clearances
    /// </summary>
    public class CustomerScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Shares the saved-notice marker of the directory tests.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void CustomerIsCreatedShownEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"customer-grid\"", AdminScreen.Get(client, "/Customer/List"));
                // The create form must carry a field marked as a copy of Phone.
                Assert.Contains("data-copy-of=\"Phone\"", AdminScreen.Get(client, "/Customer/Create"));
                var name = "Customer" + DateTime.UtcNow.Ticks;
                var town = DirectoryScreenTests.NewTown(client);
                var id = NewCustomer(client, name, town);
                // The detail must show the phone digits NewCustomer posted.
                Assert.Contains("5551234567", AdminScreen.Get(client, "/Customer/Detail/" + id));
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/Customer/Edit/" + id), "customer-form");
                AdminScreen.Set(fields, "CustomerName", name + "E");
                // The name and the formatted phone are both replaced in the fields read from the
                // edit form before it is posted.
                AdminScreen.Set(fields, "FormattedPhone", "5551234567");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/Customer/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains(name + "E", AdminScreen.Post(client, "/Customer/AllCustomers", "label", "", "selectedId", "0"));
                AdminScreen.Post(client, "/Customer/CustomerDelete", "id", id);
                // After deletion no row in the list searched by name may contain it.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name));
            }
        }

        [Fact]
        public void RateCardIsCreatedOnceEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"customerratecard-grid\"", AdminScreen.Get(client, "/CustomerRateCard/List"));
                var name = "Rate" + DateTime.UtcNow.Ticks;
                // The warehouse is made first and the destination under it.
                var warehouse = DestinationScreenTests.NewDestination(client, name + "W", true, false);
                var destination = DestinationScreenTests.NewDestination(client, name, false, true, warehouse);
                // The customer looked up here bears the destination's name, so making that
                // destination also has to leave a customer of the same name.
                var customer = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name), "\"CustomerName\":\"" + name + "\"");
                var create = AdminScreen.Get(client, "/CustomerRateCard/Create");
                // Transfer type, vehicle category, price type and currency are the first the
                // create form offers; the whole list is posted twice below.
                var card = new List<string> { "CustomerId", customer, "TransportDestinationId", destination, "ParentTransportDestinationId", warehouse, "TransferTypeId", FirstOption(create, "TransferTypeId"), "TransportVehicleCategoryId", FirstOption(create, "TransportVehicleCategoryId"), "PriceTypeId", FirstOption(create, "PriceTypeId"), "CurrencyId", FirstOption(create, "CurrencyId"),
                    "TransferPrice", "1500", "ValidityStartDate", "2030-01-01", "ValidityEndDate", "2030-12-31", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/CustomerRateCard/Create", card.ToArray()));
                // Posting the same card again must fail with a summary error, so a card with these
                // values can be saved only once.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/CustomerRateCard/Create", card.ToArray()));
                // The row is matched by the numeric customer id as it appears in the JSON.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/CustomerRateCard/CustomerRateCardList", "SearchCustomerId", customer), "\"CustomerId\":" + customer);

                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/CustomerRateCard/Edit/" + id), "customerratecard-form");
                AdminScreen.Set(fields, "TransferPrice", "1600");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/CustomerRateCard/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // The edited price must come back as a bare number in the list JSON.
                Assert.Contains("\"TransferPrice\":1600", AdminScreen.Post(client, "/CustomerRateCard/CustomerRateCardList", "SearchCustomerId", customer));

                var export = client.PostAsync("/CustomerRateCard/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "SearchCustomerId", customer }, { "exportexcel-all", "" } })).Result;
                // The export answers a file whose first two bytes are compared with a fixed pair.
                Assert.Equal(new byte[] { 0x50, 0x4b }, export.Content.ReadAsByteArrayAsync().Result.Take(2));
                // a card of the warehouse's customer, imported from the filled template, is in Turkish lira
                var template = client.PostAsync("/CustomerRateCard/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "exportExcelTemplate", "" } })).Result.Content.ReadAsByteArrayAsync().Result;
                // A vehicle type named like the destination is created before the import, whose
                // row refers to names only.
                VehicleScreenTests.NewVehicleType(client, name);
                using (var workbook = new ExcelPackage(new MemoryStream(template)))
                {
                    // Row 2, columns 1 to 11: two validity dates, the warehouse name, three empty
                    // cells, the destination name, an empty cell, price 1700 and two empty cells.
                    var row = new[] { "2031-01-01", "2031-12-31", name + "W", "", "", "", name, "", "1700", "", "" };
                    for (var i = 0; i < row.Length; i++)
                        workbook.Workbook.Worksheets[1].Cells[2, i + 1].Value = row[i];
                    template = workbook.GetAsByteArray();
                }
                // The import takes the uploaded document's id and answers JSON with a result flag
                // that must be true.
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/CustomerRateCard/InsertFromTemplate", "documentId", UploadWorkbook(client, template)));
                // The warehouse has a customer under its own W-suffixed name; the imported card is
                // listed under that customer's id.
                var warehouseCustomer = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name + "W"), "\"CustomerName\":\"" + name + "W\"");
                Assert.Contains("\"CurrencyName\":\"TRY\"", AdminScreen.Post(client, "/CustomerRateCard/CustomerRateCardList", "SearchCustomerId", warehouseCustomer));

                AdminScreen.Post(client, "/CustomerRateCard/DeleteItem", "id", id);
                // After deletion the customer has no card row left.
                Assert.DoesNotContain("\"CustomerId\":" + customer, AdminScreen.Post(client, "/CustomerRateCard/CustomerRateCardList", "SearchCustomerId", customer));
            }
        }

        [Fact]
        public void ClearanceIsQueuedShownWithItsInvoicesAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"customerclearance-grid\"", AdminScreen.Get(client, "/CustomerClearance/List"));
                var name = "Clearance" + DateTime.UtcNow.Ticks;
                var warehouse = DestinationScreenTests.NewDestination(client, name, true, false);
                var create = AdminScreen.Get(client, "/CustomerClearance/Create");
                // The new warehouse must be offered as an option of the clearance form.
                Assert.Contains("<option value=\"" + warehouse + "\">", create);
                var customer = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name), "\"CustomerName\":\"" + name + "\"");
                // The company is the form's first option; the clearance date falls after the
                // period it covers.
                Assert.Contains(Saved, AdminScreen.Post(client, "/CustomerClearance/Create", "CompanyId", FirstOption(create, "CompanyId"), "CustomerId", customer, "WarehouseId", warehouse,
                    "CustomerClearanceDate", "2030-02-01", "ClearanceFromDate", "2030-01-01", "ClearanceToDate", "2030-01-31", "save", ""));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/CustomerClearance/CustomerClearanceList", "SearchCustomerId", customer), "\"CustomerName\":\"" + name + "\"");
                var detail = AdminScreen.Get(client, "/CustomerClearance/Detail/" + id);
                Assert.Contains("id=\"customerinvoice-grid\"", detail);
                // The invoice grid's data-edit link is decoded and 1 appended, and the page it
                // opens must render the invoice item grid.
                Assert.Contains("id=\"customerinvoiceitem-grid\"", AdminScreen.Get(client, WebUtility.HtmlDecode(Regex.Match(detail, "id=\"customerinvoice-grid\"[^>]*data-edit=\"([^\"]*)\"").Groups[1].Value) + "1"));
                // A new clearance has no invoices, so its invoice list reports a total of zero.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/CustomerClearance/CustomerInvoiceList?customerClearanceId=" + id));
                AdminScreen.Post(client, "/CustomerClearance/CustomerClearanceDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/CustomerClearance/CustomerClearanceList", "SearchCustomerId", customer));
            }
        }

        /// <summary>
        /// A new customer in the town, made through its form; returns its id
        /// </summary>
        internal static string NewCustomer(HttpClient client, string name, string[] town)
        {
            // Country, city and town are items 0, 1 and 2 of the town array; the tax number is the
            // name's last ten characters.
            Assert.Contains(Saved, AdminScreen.Post(client, "/Customer/Create", "CustomerName", name, "CountryId", town[0], "CityId", town[1], "TownId", town[2], "Address", "Adres",
                "Phone", "5551234567", "FormattedPhone", "5551234567", "TaxOffice", "Kadıköy", "TaxNumber", name.Substring(name.Length - 10), "save", ""));
            // The id is read from the list searched by name, matched on the exact customer name.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name), "\"CustomerName\":\"" + name + "\"");
        }

        /// <summary>
        /// Uploads an Excel workbook as a document; returns its id
        /// </summary>
        internal static string UploadWorkbook(HttpClient client, byte[] workbook)
        {
            var file = new ByteArrayContent(workbook);
            // The spreadsheet content type is set on the part so the upload receives the file as
            // xlsx.
            file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
            var upload = new MultipartFormDataContent();
            upload.Add(file, "file", "template.xlsx");
            // The id is read from the JSON by a digits pattern; an answer without one gives an
            // empty string.
            return Regex.Match(client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
        }

        /// <summary>
        /// The first option of the page's drop-down that holds a value
        /// </summary>
        internal static string FirstOption(string html, string select)
        {
            // Singleline lets .*? run across line breaks, and being lazy it stops at the first
            // closing select after the named one; no match leaves an empty group.
            var list = Regex.Match(html, "<select[^>]*name=\"" + select + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            // The + in the pattern skips options with an empty value and the filter skips 0, so
            // placeholders are passed over; e.g. option values 0, 4 and 7 give 4.
            var value = Regex.Matches(list.Groups[1].Value, "<option[^>]*value=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).FirstOrDefault(v => v != "0");
            // Fails the test with the drop-down's name when nothing can be chosen.
            Assert.True(value != null, "no " + select + " to choose");
            return value;
        }

        /// <summary>
        /// The value of the drop-down's selected option, or of its option at the index among those with a value
        /// </summary>
        internal static string Selected(string html, string select, int? index = null)
        {
            var list = Regex.Match(html, "<select[^>]*name=\"" + select + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            // Without an index only options whose attributes before value contain "selected"
            // count; with one, options whose value is empty or 0 are dropped and the index counts
            // the rest.
            var options = Regex.Matches(list, "<option([^>]*)value=\"([^\"]*)\"").Cast<Match>().Where(m => index == null ? m.Groups[1].Value.Contains("selected") : m.Groups[2].Value != "" && m.Groups[2].Value != "0");
            // Returns null when nothing is selected or the index is past the end; e.g. values 0, 4
            // and 7 with index 1 give 7.
            return options.Select(m => m.Groups[2].Value).ElementAtOrDefault(index ?? 0);
        }
    }
}
