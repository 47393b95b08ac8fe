/*
 * Compares each report of the site with fixed expectations from the seeded database: the HTML
 * tables of the report pages, the JSON rows of the paged data actions, and the first sheet of the
 * Excel exports. Every test signs in through SignedIn, which first grants the report again,
 * because the ACL test may have emptied ReportRoleMapping. Records, DataRows and Sheet flatten
 * each source into strings of cells joined by "|", so a whole row is compared as one string.
 * Expected dates are built from today with Day, Iso or March2023, so the seeded rows are dated
 * relative to the day the tests run.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace ReportTMS.Tests
{
    /// <summary>
    /// Report pages computed by the MariaDB procedures from the seeded CaldeTec rows.
    /// </summary>
    [Collection("site")]
    public class ReportTests
    {
        private readonly ReportSiteFixture _site;

        public ReportTests(ReportSiteFixture site)
        {
            _site = site;
        }

        private async Task<HttpClient> SignedIn(string email, string password, string report)
        {
            // Grants the named report to the SystemAdministrator and WarehouseManager roles before
            // signing in. INSERT IGNORE turns duplicate-key errors into skipped rows, so repeated
            // calls for the same report do not fail.
            _site.Sql($"INSERT IGNORE INTO ReportRoleMapping (Report_Id, UserRole_Id) SELECT rp.Id, r.Id FROM Report rp JOIN UserRole r ON r.SystemName IN ('SystemAdministrator', 'WarehouseManager') WHERE rp.Name = '{report}';");
            var client = _site.Client();
            await AuthTests.SignIn(client, email, password);
            return client;
        }

        /// <summary>
        /// The rows of the page's tables of a class (the record table by default), cells joined by "|".
        /// </summary>
        private static List<string> Records(string page, string table = "report-records")
        {
            var rows = new List<string>();
            foreach (Match body in Regex.Matches(WebUtility.HtmlDecode(page), "<table class=\"[^\"]*" + table + "\">.*?<tbody>(.*?)</tbody>", RegexOptions.Singleline))
            foreach (Match row in Regex.Matches(body.Groups[1].Value, "<tr>(.*?)</tr>", RegexOptions.Singleline))
                rows.Add(string.Join("|", Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>").Select(m => m.Groups[1].Value)));
            return rows;
        }

        [Fact]
        public async Task ActiveVehicleCountsTheVehiclesInServiceOfTheWarehousesTheUserSees()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "ActiveVehicle");
            // The admin sees both regions; the last cell is the vehicle count, for example 3 for
            // the İstanbul row.
            Assert.Equal(new[] { "Ege|İzmir Depo|Kuru|Kamyonet|1", "Marmara|İstanbul Depo|Frigo|Kamyon|3" }, Records(await admin.GetStringAsync("/Reports/ActiveVehicle")));

            // Filters are posted back to the page itself. A start date and a single warehouse
            // leave one row, whose count drops from 3 to 2.
            var filtered = await admin.PostAsync("/Reports/ActiveVehicle", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", "01.01.2021" }, { "Warehouse", "İstanbul Depo" } }));
            Assert.Equal(new[] { "Marmara|İstanbul Depo|Frigo|Kamyon|2" }, Records(await filtered.Content.ReadAsStringAsync()));

            // The reader holds the WarehouseManager rights granted by SignedIn. It sees only İzmir
            // Depo, both in the rows and in the filter.
            var reader = await SignedIn("reader@caldetec.test", "report123", "ActiveVehicle");
            var readerPage = await reader.GetStringAsync("/Reports/ActiveVehicle");
            Assert.Equal(new[] { "Ege|İzmir Depo|Kuru|Kamyonet|1" }, Records(readerPage));
            // Cuts the page from id="Warehouse" to the first closing select and collects each
            // option's value. The drop-down must offer exactly the warehouses this user sees.
            Assert.Equal(new[] { "İzmir Depo" }, Regex.Matches(Regex.Match(WebUtility.HtmlDecode(readerPage), "id=\"Warehouse\".*?</select>", RegexOptions.Singleline).Value, "<option value=\"([^\"]*)\"").Select(m => m.Groups[1].Value));
        }

        /// <summary>
        /// Pages print dates in tr-TR, with day, month and year separated by dots, so expectations
        /// are formatted the same way.
        /// </summary>
        private static readonly CultureInfo Tr = new CultureInfo("tr-TR");

        /// <summary>
        /// Today minus daysBack days plus hours, as a page shows it: date only when hours is 0,
        /// otherwise the "g" date with short time. Day(5) is the date five days ago; Day(2, 9) is
        /// that day at 09:00.
        /// </summary>
        private static string Day(int daysBack, int hours = 0)
        {
            var date = DateTime.Today.AddDays(-daysBack).AddHours(hours);
            return date.ToString(hours == 0 ? "d" : "g", Tr);
        }

        /// <summary>
        /// The same moment in the sortable "s" pattern, as the JSON rows carry it. Iso(1, 9) is
        /// yesterday at 09:00:00, in the form yyyy-MM-ddTHH:mm:ss.
        /// </summary>
        private static string Iso(int daysBack, int hours = 0) => DateTime.Today.AddDays(-daysBack).AddHours(hours).ToString("s");

        /// <summary>
        /// A page of a report's JSON action (filters left to their defaults), each row's values joined by "|".
        /// </summary>
        private static async Task<List<string>> DataRows(HttpClient client, string url, int pageSize, int pageNumber)
        {
            // Only paging is posted, so every filter takes the action's default. The body must be
            // a JSON array of objects, and each object's values are joined in document order.
            // ToString on a JsonElement keeps a number's raw text, so 120.50 stays 120.50.
            var response = await client.PostAsync(url, new FormUrlEncodedContent(new Dictionary<string, string> { { "PageSize", pageSize.ToString() }, { "PageNumber", pageNumber.ToString() } }));
            using (var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync()))
                return json.RootElement.EnumerateArray().Select(row => string.Join("|", row.EnumerateObject().Select(value => value.Value.ToString()))).ToList();
        }

        /// <summary>
        /// The cells of an exported sheet, rows joined by "|", header row first.
        /// </summary>
        private static async Task<List<string>> Sheet(HttpResponseMessage response)
        {
            // Fails first when the response is not an xlsx file, for example a redirect to a
            // denial page.
            Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", response.Content.Headers.ContentType.MediaType);
            using (var package = new ExcelPackage(new MemoryStream(await response.Content.ReadAsByteArrayAsync())))
            {
                var sheet = package.Workbook.Worksheets.First();
                var rows = new List<string>();
                // Dimension spans the used range, so every row from the header to the last filled
                // cell is read, and blank cells become empty segments. Doubles are printed
                // invariantly, so 120.50 becomes 120.5 and 5000.00 becomes 5000. Other values go
                // through Convert.ToString.
                for (int row = 1; row <= sheet.Dimension.End.Row; row++)
                    rows.Add(string.Join("|", Enumerable.Range(1, sheet.Dimension.End.Column).Select(column => sheet.Cells[row, column].Value is double number ? number.ToString(CultureInfo.InvariantCulture) : Convert.ToString(sheet.Cells[row, column].Value, CultureInfo.InvariantCulture))));
                return rows;
            }
        }

        [Fact]
        public async Task NonWorkingListsTheIdleDaysWithTheCurrentAccountOfTheDay()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "NonWorking");
            var page = await admin.GetStringAsync("/Reports/NonWorking");
            // The same plate 34 AB 001 appears on two idle days with different accounts, because
            // each row takes the account of its own day.
            Assert.Equal(new[] { $"Marmara|İstanbul Depo|{Day(5)}|34 AB 001|Arızalı|Yıldız Nakliyat", $"Marmara|İstanbul Depo|{Day(2)}|34 AB 001|Şoför Yok|Kaya Lojistik", $"Ege|İzmir Depo|{Day(2)}|35 CD 001|Arızalı|Kaya Lojistik" }, Records(page));
            // The counts table lists reason totals per region first and then per warehouse. For
            // example, İstanbul Depo has one Arızalı day and one Şoför Yok day.
            Assert.Equal(new[] { "Marmara|Arızalı|1", "Marmara|Şoför Yok|1", "Ege|Arızalı|1", "İstanbul Depo|Arızalı|1", "İstanbul Depo|Şoför Yok|1", "İzmir Depo|Arızalı|1" }, Records(page, "report-counts"));
        }

        [Fact]
        public async Task NonWorkingFuelPurchaseListsAndExportsTheFuelBoughtOnIdleDays()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "NonWorkingFuelPurchase");
            // report-total holds the row count before any data is requested; the data action then
            // returns that one row.
            Assert.Contains("<span class=\"report-total\">1</span>", await admin.GetStringAsync("/Reports/NonWorkingFuelPurchase"));
            Assert.Equal(new[] { $"Marmara|İstanbul Depo|34 AB 001|{Iso(5, 10)}|120.50|5000.00|Arızalı" }, await DataRows(admin, "/Reports/NonWorkingFuelPurchaseData", 50, 1));

            // The export takes filters but no paging, so the sheet holds the header plus the one
            // matching row.
            var export = await admin.PostAsync("/Reports/NonWorkingFuelPurchaseExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            Assert.Equal("Bölge|Depo|Plaka|Yakıt Alım Tarihi|Alınan Yakıt (LT)|Alınan Yakıt Tutarı|Çalışmama Nedeni", sheet[0]);
            Assert.Equal(2, sheet.Count);
            Assert.StartsWith("Marmara|İstanbul Depo|34 AB 001|", sheet[1]);
            // The date cell between the two checks is not compared. The numbers arrive as 120.5
            // and 5000 after the double formatting in Sheet.
            Assert.EndsWith("|120.5|5000|Arızalı", sheet[1]);
        }

        [Fact]
        public async Task ActiveVehicleCurrentAccountCountsTheVehiclesPerTodaysAccount()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "ActiveVehicleCurrentAccount");
            // One vehicle per account and warehouse. İstanbul Depo has two rows because two
            // accounts hold vehicles there today.
            Assert.Equal(new[] { "Ege|İzmir Depo|Kaya Lojistik|1", "Marmara|İstanbul Depo|Kaya Lojistik|1", "Marmara|İstanbul Depo|Yıldız Nakliyat|1" }, Records(await admin.GetStringAsync("/Reports/ActiveVehicleCurrentAccount")));
        }

        [Fact]
        public async Task VehicleEntryLeaveListsTheVehiclesOfTheEntryAndLeaveRanges()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "VehicleEntryLeave");
            // Only the leave range is set. The one matching vehicle shows its entry and leave
            // dates followed by two empty cells, hence the "||" ending.
            var leaving = await admin.PostAsync("/Reports/VehicleEntryLeave", new FormUrlEncodedContent(new Dictionary<string, string> { { "VehicleLeaveStartDate", "01.05.2020" }, { "VehicleLeaveEndDate", "01.06.2020" } }));
            Assert.Equal(new[] { $"Marmara|İstanbul Depo|34 AB 003|Kamyon|Frigo|{new DateTime(2020, 1, 1).ToString("d", Tr)}|{new DateTime(2020, 6, 1).ToString("d", Tr)}||" }, Records(await leaving.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task FuelUnitPriceListsThePricesOfTheRange()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "FuelUnitPrice");
            // Prices are rendered with tr-TR decimal commas (41,50), unlike the JSON actions,
            // which use points.
            Assert.Equal(new[] { $"{Day(10)}|İstanbul|İstanbul Depo|41,50", $"{Day(10)}|İzmir|İzmir Depo|41,20" }, Records(await admin.GetStringAsync("/Reports/FuelUnitPrice")));
        }

        [Fact]
        public async Task WaybillCountsPagesAndExportsTheWaybillsWithTheirRoute()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "Waybill");
            // The total is two waybills. With PageSize 1, page 2 must carry W-002 and not W-001,
            // which checks the paging offset.
            Assert.Contains("<span class=\"report-total\">2</span>", await admin.GetStringAsync("/Reports/Waybill"));

            var second = await admin.PostAsync("/Reports/WaybillData", new FormUrlEncodedContent(new Dictionary<string, string> { { "PageSize", "1" }, { "PageNumber", "2" } }));
            var json = await second.Content.ReadAsStringAsync();
            Assert.Contains("\"waybillNumber\":\"W-002\"", json);
            Assert.DoesNotContain("W-001", json);

            var export = await admin.PostAsync("/Reports/WaybillExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            Assert.Equal(2, sheet.Count);
            // The first two cells are skipped; the rest are compared whole, from the first status
            // cell to the last count.
            Assert.Equal("Tamamlandı|TO-001|W-001|Satış|34 AB 001|Kamyon|Özmal|S1|1000|1150|150|Marmara|İstanbul Depo|Sevkiyat|Kadıköy Mağaza|70|40|Sistem Yöneticisi|1", string.Join("|", sheet[1].Split('|').Skip(2)));
        }

        /// <summary>
        /// Posts the same start and end year to limit the comparison reports to one year. March2023
        /// renders a day of that month the way the pages print it.
        /// </summary>
        private static readonly Dictionary<string, string> Year2023 = new Dictionary<string, string> { { "StartYear", "2023" }, { "EndYear", "2023" } };
        private static string March2023(int day) => new DateTime(2023, 3, day).ToString("d", Tr);

        [Fact]
        public async Task TransportOrderComparisonCountsTheLiveOrdersPerMonthAndWarehouse()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransportOrderComparison");
            var page = await (await admin.PostAsync("/Reports/TransportOrderComparison", new FormUrlEncodedContent(Year2023))).Content.ReadAsStringAsync();
            Assert.Equal(new[] { $"{March2023(1)}|Ege|İzmir Depo|Market A|1", $"{March2023(1)}|Marmara|İstanbul Depo|Market A|2" }, Records(page));
            // Counts are summed per month and region, and then per month and customer: 1 + 2 = 3
            // for Market A.
            Assert.Equal(new[] { $"{March2023(1)}|Ege|1", $"{March2023(1)}|Marmara|2", $"{March2023(1)}|Market A|3" }, Records(page, "report-counts"));
        }

        [Fact]
        public async Task TransportOrderKMDifferenceSumsTheKmBeyondThePlannedRoundTrips()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransportOrderKMDifference");
            var page = await (await admin.PostAsync("/Reports/TransportOrderKMDifference", new FormUrlEncodedContent(Year2023))).Content.ReadAsStringAsync();
            Assert.Equal(new[] { $"{March2023(1)}|Ege|İzmir Depo|Market A|60", $"{March2023(1)}|Marmara|İstanbul Depo|Market A|70" }, Records(page));
            // The customer total 130 is the sum of the two warehouse rows, 60 + 70.
            Assert.Contains($"{March2023(1)}|Market A|130", Records(page, "report-counts"));
        }

        [Fact]
        public async Task TransportPerformanceKeepsEachWarehousesLastDayWithTheMonthsRates()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransportPerformance");
            // Only EndDate is posted. Each warehouse keeps its own last day, the 12th for İstanbul
            // and the 11th for İzmir, and the final cell is a rate with a decimal comma.
            var response = await admin.PostAsync("/Reports/TransportPerformance", new FormUrlEncodedContent(new Dictionary<string, string> { { "EndDate", "12.03.2023" } }));
            Assert.Equal(new[] { $"Marmara|İstanbul Depo|Market A|{March2023(12)}|{March2023(12)}|2|1|2|2|2|0,08", $"Ege|İzmir Depo|Market A|{March2023(11)}|{March2023(11)}|1|1|0|1|1|0,09" },
                Records(await response.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task ExpensesListsAndExportsTheExpensesOfLiveOrdersByCategory()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransportOrderExpensesReport");
            Assert.Contains("<span class=\"report-total\">2</span>", await admin.GetStringAsync("/Reports/Expenses"));
            // With one row per page, page 1 holds the İstanbul expense and page 2 the İzmir one.
            // The last value is the category, Settlement or OwnedCost.
            Assert.Equal(new[] { $"Marmara|İstanbul Depo|{Iso(1)}|TO-001|W-001|34 AB 001|Kamyon|Frigo|Köprü Otoyol|{Iso(1)}|250.00|Osmangazi|Settlement" }, await DataRows(admin, "/Reports/ExpenseData", 1, 1));
            Assert.Equal(new[] { $"Ege|İzmir Depo|{Iso(2)}|TO-003|W-002|35 CD 001|Kamyonet|Kuru|Yemek|{Iso(1, 1)}|100.00|Öğle|OwnedCost" }, await DataRows(admin, "/Reports/ExpenseData", 1, 2));

            var export = await admin.PostAsync("/Reports/ExpenseExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "ExpenseCategory", "Settlement" }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            Assert.Equal(2, sheet.Count);
            // Category and warehouse filters leave one row; the six cells after the first three
            // are compared.
            Assert.Equal("TO-001|W-001|34 AB 001|Kamyon|Frigo|Köprü Otoyol", string.Join("|", sheet[1].Split('|').Skip(3).Take(6)));
        }

        [Fact]
        public async Task FuelConsumptionRateAppliesTheBestFittingRateAndExportsWithoutTheIds()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "FuelConsumptionRate");
            Assert.Contains("<span class=\"report-total\">2</span>", await admin.GetStringAsync("/Reports/FuelConsumptionRate"));
            // The values are consistent with 150 × 38.00 / 100 = 57.00 for the İstanbul row and 60
            // × 12.00 / 100 = 7.20 for İzmir. The two empty cells in the İzmir row hold no
            // matching rate details.
            Assert.Equal(new[] { $"{Iso(1, 9)}|Marmara|İstanbul Depo|TO-001|W-001|34 AB 001|Kamyon|Frigo|Soğutuculu|Donuk Gıda|150|38.00|57.00" }, await DataRows(admin, "/Reports/FuelConsumptionRateData", 1, 1));
            Assert.Equal(new[] { $"{Iso(1, 11)}|Ege|İzmir Depo|TO-003|W-002|35 CD 001|Kamyonet|Kuru|||60|12.00|7.20" }, await DataRows(admin, "/Reports/FuelConsumptionRateData", 1, 2));

            var export = await admin.PostAsync("/Reports/FuelConsumptionRateExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "Warehouse", "İzmir Depo" } }));
            var sheet = await Sheet(export);
            // The header has 13 columns, one per value of a JSON row.
            Assert.Equal(13, sheet[0].Split('|').Length);
            Assert.Equal("TO-003|W-002|35 CD 001|Kamyonet|Kuru|||60|12|7.2", string.Join("|", sheet[1].Split('|').Skip(3)));
        }

        [Fact]
        public async Task TransferOperationCountsTheOrdersLeavingAndEnteringEachWarehouse()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransferOperation");
            var page = await admin.GetStringAsync("/Reports/TransferOperation");
            // Each row counts the orders leaving and entering the warehouse, then their total,
            // followed by two decimal figures. The counts row adds both warehouses: 0 + 1, 1 + 2,
            // 1 + 3, 8 + 23 and 1 + 2.
            Assert.Equal(new[] { "Ege|İzmir Depo|Market A|0|1|1|8,00|1,00", "Marmara|İstanbul Depo|Market A|1|2|3|23,00|2,00" }, Records(page));
            Assert.Contains("Market A|1|3|4|31,00|3,00", Records(page, "report-counts"));
        }

        [Fact]
        public async Task VehicleClearanceGroupsTheBalancesTotalsThemAndPivotsTheParameters()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "VehicleClearance");
            var page = await admin.GetStringAsync("/Reports/VehicleClearance");
            Assert.Contains("Vehicle Clearance Report", page);
            Assert.Contains("<table class=\"table table-sm table-striped vehicle-clearance\" data-opts=\"default\"", page);
            // No script may load from another host: any src that starts with http:, https: or //
            // fails the test.
            Assert.DoesNotMatch("src=\"(https?:)?//", page);
            var form = new Dictionary<string, string> { { "PageSize", "10" }, { "PageNumber", "1" }, { "OnChangeFilter", "true" } };
            var json = Regex.Unescape(await (await admin.PostAsync("/Reports/VehicleClearanceData", new FormUrlEncodedContent(form))).Content.ReadAsStringAsync());
            Assert.Contains("\"success\":true", json);
            Assert.Contains("\"count\":1,", json);
            Assert.Contains("\"plateNumber\":\"34 AB 001\"", json);
            // Two formulaParameterName entries belong to the single balance. 10.000,000 is a value
            // in tr-TR format with three decimals.
            Assert.Equal(2, Regex.Matches(json, "\"formulaParameterName\"").Count);
            Assert.Contains("10.000,000", json);

            form["TableOpts"] = "region";
            // TableOpts "region" groups by region, and one Marmara group is returned.
            var byRegion = await (await admin.PostAsync("/Reports/VehicleClearanceData", new FormUrlEncodedContent(form))).Content.ReadAsStringAsync();
            Assert.Contains("\"region\":\"Marmara\"", byRegion);
            Assert.Contains("\"count\":1", byRegion);

            var export = await admin.PostAsync("/Reports/VehicleClearanceExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            // The pivoted parameters become the last header columns. Each appears twice, with and
            // without the (DEPO) suffix.
            Assert.EndsWith("|Durak Primi (DEPO)|Durak Primi|Sefer Ücreti (DEPO)|Sefer Ücreti", sheet[0]);
            var row = sheet[1].Split('|');
            // Cells 1 and 2 are skipped, and cells 3 to 13 are compared after cell 0. Cell 21 and
            // the four pivot cells from 27 on are checked separately.
            Assert.Equal("Onaylandı|Yıldız Nakliyat|Özmal|CaldeTec Lojistik|Ahmet Yıldız|İstanbul Depo|Marmara|İstanbul Depo (Yetkili Depo)|Kamyon|Frigo|34 AB 001|25000", string.Join("|", new[] { row[0] }.Concat(row.Skip(3).Take(11))));
            Assert.Equal("99", row[21]);
            Assert.Equal("Kadıköy Mağaza|2000|İstanbul Depo|8000", string.Join("|", row.Skip(27)));

            // a second balance of the clearance without formula values: its row has the base columns only
            _site.Sql("SET FOREIGN_KEY_CHECKS = 0; CREATE TEMPORARY TABLE b SELECT * FROM TransportVehicleClearanceBalance WHERE Id = 1; UPDATE b SET Id = 2, TotalTransferCount = 3; INSERT INTO TransportVehicleClearanceBalance SELECT * FROM b;");
            // The finally block deletes balance Id 2 even when an assertion fails, so later
            // exports still see one balance. FOREIGN_KEY_CHECKS = 0 lets the copy be inserted, and
            // the temporary table b exists only on that connection.
            try
            {
                sheet = await Sheet(await admin.PostAsync("/Reports/VehicleClearanceExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "Warehouse", "İstanbul Depo" } })));
                Assert.Equal(3, sheet.Count);
                // Cells 12 to 14 of the copy hold the plate, 25000 and the changed
                // TotalTransferCount of 3.
                Assert.Equal("34 AB 001|25000|3", string.Join("|", sheet[2].Split('|').Skip(12).Take(3)));
                Assert.Equal("|||", string.Join("|", sheet[2].Split('|').Skip(27)));
            }
            finally
            {
                _site.Sql("DELETE FROM TransportVehicleClearanceBalance WHERE Id = 2");
            }
        }

        [Fact]
        public async Task TransportVehicleAdvancePaymentGivesThePercentageOfTheClearanceWithTheBankAccount()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "TransportVehicleAdvancePayment");
            Assert.Contains("<span class=\"report-total\">1</span>", await admin.GetStringAsync("/Reports/TransportVehicleAdvancePayment"));
            var json = Regex.Unescape(await (await admin.PostAsync("/Reports/TransportVehicleAdvancePaymentData", new FormUrlEncodedContent(new Dictionary<string, string> { { "PageSize", "10" }, { "PageNumber", "1" } }))).Content.ReadAsStringAsync());
            // With no percentage posted, the advance is 1500, which is 15 % of the 10000
            // clearance. The export posts 10, so its row shows 1000.
            Assert.Contains("\"clearanceAmount\":10000", json);
            Assert.Contains("\"advanceAmount\":1500", json);
            Assert.Contains("\"bankName\":\"Ziraat Bankası\"", json);

            var export = await admin.PostAsync("/Reports/TransportVehicleAdvancePaymentExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "AdvancePaymentPercentage", "10" }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            Assert.Equal("Marmara|İstanbul Depo|34 AB 001|Kamyon|Frigo|Özmal|CaldeTec Lojistik|Ahmet Yıldız|320.01.001|10000|2000|1000|TR000001|Ziraat Bankası", string.Join("|", sheet[1].Split('|').Skip(1)));
        }

        [Fact]
        public async Task SettlementPricesTheWaybillsByRateCardAndStopBonus()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "Settlement");
            Assert.Contains("id=\"TransportDestination\"", await admin.GetStringAsync("/Reports/Settlement"));
            // The warehouse name is escaped for the query string. The returned JSON list must
            // contain Kadıköy Mağaza as a display text.
            var stores = Regex.Unescape(await admin.GetStringAsync("/Reports/GetStoreAllList?Id=" + Uri.EscapeDataString("İstanbul Depo")));
            Assert.Contains("\"display\":\"Kadıköy Mağaza\"", stores);

            var json = Regex.Unescape(await (await admin.PostAsync("/Reports/SettlementData", new FormUrlEncodedContent(new Dictionary<string, string> { { "PageSize", "10" }, { "PageNumber", "1" } }))).Content.ReadAsStringAsync());
            // [^}]* never crosses into the next object, so the amount, unloading count and bonus
            // are tied to one waybill. W-001 has one unloading stop and a bonus of 50.00; W-002
            // has none and 0.00.
            Assert.Matches("\"waybillNumber\":\"W-001\"[^}]*\"settlementAmount\":1200.00,[^}]*\"unloadingTransportDestinationCount\":1,[^}]*\"waybillStationBonus\":50.00}", json);
            Assert.Matches("\"waybillNumber\":\"W-002\"[^}]*\"settlementAmount\":900.00,[^}]*\"unloadingTransportDestinationCount\":0,[^}]*\"waybillStationBonus\":0.00}", json);

            var chart = Regex.Unescape(await (await admin.PostAsync("/Reports/GetSettlementChartData", new FormUrlEncodedContent(new Dictionary<string, string>()))).Content.ReadAsStringAsync());
            // The chart total 2.100,00 is 1200 + 900 in tr-TR currency format, and 50,0 is W-001's
            // stop bonus.
            Assert.Contains("\"totalAmount\":\"₺2.100,00\"", chart);
            Assert.Contains("\"bonus\":\"50,0\"", chart);

            var export = await admin.PostAsync("/Reports/SettlementExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(1) }, { "EndDate", Day(0) }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            Assert.Equal("İstanbul Depo|W-001|S1|Satış|34 AB 001|Sevkiyat|Kadıköy Mağaza|150|70|40|1200|1|50", sheet[1]);
        }

        [Fact]
        public async Task ClearanceResultSetsTheIncomeAgainstTheClearancesAndFuelOfThePeriod()
        {
            var admin = await SignedIn("admin@caldetec.local", "Admin123!", "ClearanceResult");
            // The period runs from 20 days ago to yesterday. 104,00 is 20.800 / 20.000 as a
            // percentage, -4,00 is 100 minus that, and -800,00 is 20.000 minus 20.800.
            Assert.Equal(new[] { $"{Day(20)}|{Day(1)}|Market A|İstanbul Depo|10.800,00|10.000,00|20.800,00|20.000,00|-800,00|104,00|-4,00|100,00|100,00|1500|70|12" },
                Records(await admin.GetStringAsync("/Reports/ClearanceResult")));

            var export = await admin.PostAsync("/Reports/CleranceResultExcelExport", new FormUrlEncodedContent(new Dictionary<string, string> { { "StartDate", Day(20) }, { "EndDate", Day(0) }, { "Warehouse", "İstanbul Depo" } }));
            var sheet = await Sheet(export);
            // Header column 11 names the year before the start date's year. It is computed from
            // the same date, so the test holds across a year change.
            Assert.Equal($"{DateTime.Today.AddDays(-20).Year - 1} Geri Dönüş Oranı", sheet[0].Split('|')[11]);
            // The sheet stores plain doubles, so 10.800,00 reads as 10800 and -800,00 as -800.
            Assert.Equal("Market A|İstanbul Depo|10800|10000|20800|20000|-800|104|-4|100|100|1500|70|12", string.Join("|", sheet[1].Split('|').Skip(2)));
        }
    }
}
