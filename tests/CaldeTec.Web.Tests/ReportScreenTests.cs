/*
 * Checks that the admin program's report pages open and that the grid endpoint each page names
 * answers paged JSON with a Data array and a Total count. Detail pages reached with id 0 must
 * still render their report with an error notice. One test builds orders and spot requests through
 * the other screen test classes, then checks report rows, carrier filtering, city filtering and
 * sorting against the ids it made. Every test opens its own signed-in client.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The admin program's reports over HTTP: each report page opens with its filter form and its grid
    /// endpoint answers the grid's JSON
    /// </summary>
    public class ReportScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Each row pairs a report page with the grid endpoint that page must name. In the last two
        /// rows the page takes a from date, and the page writes that date into its grid URL in its
        /// own format, URL-encoded.
        /// </summary>
        [Theory]
        [InlineData("OrdersReport", "OrdersReportList")]
        [InlineData("AssignedVehiclesReport", "AssignedVehiclesReportList")]
        [InlineData("ExpiringRequestsReport", "ExpiringRequestsReportList")]
        [InlineData("UnassignedVehiclesReport", "UnassignedVehiclesReportList")]
        [InlineData("CR_CustomerReport", "CustomerReportList")]
        [InlineData("CR_CustomerReportCarrier", "CustomerReportCarrierList")]
        [InlineData("CR_CustomerCompanyReport", "CustomerCompanyReportList")]
        [InlineData("CR_CustomerCompanyReportCarrier", "CustomerCompanyReportCarrierList")]
        [InlineData("CR_DestinationReport", "DestinationReportList")]
        [InlineData("CR_DestinationReportCarrier", "DestinationReportCarrierList")]
        [InlineData("CR_DestinationAverageReport", "DestinationAverageReportList")]
        [InlineData("CR_LoadingReport", "LoadingReportList")]
        [InlineData("CR_VehicleReport", "VehicleReportList")]
        [InlineData("TOR_TransportOrderReport", "TransportOrderReportList")]
        [InlineData("ActivityLogReportList", "ListActivityLogReport")]
        [InlineData("CR_CustomerCompanyReportDetailTransportRequests?from=2026-01-01", "CustomerCompanyReportDetailTransportRequestsList?from=01%2F01%2F2026%2000%3A00%3A00")]
        [InlineData("CR_CustomerCompanyReportDetailTransportOrders?from=2026-01-01", "CustomerCompanyReportDetailTransportOrdersList?from=01%2F01%2F2026%2000%3A00%3A00")]
        public void ReportPageOpensAndItsGridAnswers(string page, string grid)
        {
            using (var client = AdminScreen.SignedIn())
            {
                var html = AdminScreen.Get(client, "/Report/" + page);
                // The page writes & in its grid URL as &amp;, so the expected attribute is encoded
                // the same way.
                Assert.Contains("data-grid=\"/Report/" + grid.Replace("&", "&amp;") + "\"", html);
                // Pages with a report-search form have their fields posted, so the grid gets the
                // page's own filter defaults; pages without one get only the paging fields.
                var form = html.Contains("id=\"report-search\"") ? AdminScreen.FormOf(html, "report-search") : new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                form.Add(new System.Collections.Generic.KeyValuePair<string, string>("page", "1"));
                form.Add(new System.Collections.Generic.KeyValuePair<string, string>("size", "10"));
                // The form is a list of pairs, so it is posted here directly as form-urlencoded
                // content.
                var json = client.PostAsync("/Report/" + grid, new System.Net.Http.FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                // The answer must begin with a Data array and, after it, hold a numeric Total.
                Assert.Matches("^\\{\"Data\":\\[.*\"Total\":\\d+", json);
            }
        }

        [Theory]
        [InlineData("CR_CustomerReportDetail?customerCompanyId=0", "CustomerReportList")]
        [InlineData("CR_DestinationReportDetail?loadingId=0&unloadingId=0", "DestinationReportList")]
        [InlineData("CR_DestinationAverageReportDetail?loadingId=0&unloadingId=0", "DestinationReportList")]
        [InlineData("CR_LoadingReportDetail?countryId=0", "LoadingReportList")]
        [InlineData("CR_VehicleReportDetail?transportVehicleId=0", "VehicleReportList")]
        public void DetailOfAnUnknownRowShowsItsReportWithTheError(string page, string grid)
        {
            using (var client = AdminScreen.SignedIn())
            {
                // An id of 0 names no row, so the page must fall back to its report, with its
                // grid, and show an error notification.
                var html = AdminScreen.Get(client, "/Report/" + page);
                Assert.Contains("data-grid=\"/Report/" + grid + "\"", html);
                Assert.Contains("class=\"notification error\"", html);
            }
        }

        [Fact]
        public void NewOrderShowsInTheTransportOrderReportAndOnlyInItsContractorsCarrierDetail()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The tick count modulo 100000000 is padded to eight digits, so ticks ending in
                // …00012345 give "Tor00012345" and every name here has eleven characters.
                var name = "Tor" + (System.DateTime.Now.Ticks % 100000000).ToString("00000000");
                var town = DirectoryScreenTests.NewTown(client);
                var order = TransportOrderScreenTests.NewOrder(client, name, town);
                var number = TransportOrderScreenTests.Number(client, order);
                // The list is filtered from today's date and paged to 1000 rows, so the new order
                // should be on the first page.
                var list = AdminScreen.Post(client, "/Report/TransportOrderReportList", "page", "1", "size", "1000", "SearchOrderDateFrom", System.DateTime.Today.ToString("yyyy-MM-dd"));
                // The [^}]* part keeps the carrier check inside the same JSON object as the order
                // number, and the carrier name must not be empty.
                Assert.Matches("\"TransportOrderNumber\":\"" + number + "\"[^}]*\"CarrierCompanyName\":\"[^\"]+\"", list);
                var detail = AdminScreen.Get(client, "/Report/TransportOrderReportDetail/" + order);
                // The detail lists the loading and unloading places, which this test expects
                // NewOrder to have named after the order with an L and a U suffix.
                Assert.Contains("<td>" + name + "L</td>", detail);
                Assert.Contains("<td>" + name + "U</td>", detail);
                // Newlines are turned into spaces because . in a .NET regex does not match \n by
                // default, and the materials table spans several lines.
                Assert.Matches("<table id=\"materials\">.*<tr><td>[^<]+</td>", detail.Replace("\n", " "));
                Assert.Matches("<span id=\"creator\">[^<]+<br/>", detail);

                // the carrier detail of a customer that opened no order lists none, the other direction lists this one
                var carrier = AdminScreen.Get(client, "/Report/CR_CustomerReportDetail?customerCompanyId=2&carrier=1");
                // The page writes its grid URL HTML-encoded, so decoding restores & before the URL
                // is posted.
                var grid = System.Net.WebUtility.HtmlDecode(Regex.Match(carrier, "data-grid=\"([^\"]+)\"").Groups[1].Value);
                Assert.Contains("carrier=1", grid);
                // With the carrier flag, the grid of this customer must be empty, while the same
                // detail list without the flag below must contain the new order's number.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, grid, "page", "1", "size", "10"));
                Assert.Contains(number, AdminScreen.Post(client, "/Report/CustomerReportDetailList?customerCompanyId=2", "page", "1", "size", "1000"));

                // the loading report keeps the city when a carrier is chosen too, so another city's order of the same carrier is not counted
                var other = TransportOrderScreenTests.NewOrder(client, name + "B");
                // The [,}] after 1 stops counts such as 10 or 12 from matching, so exactly one
                // order of company 1 must be counted in the new town's city.
                Assert.Matches("\"TransportOrdersCount\":1[,}]", AdminScreen.Post(client, "/Report/LoadingReportList", "IsSearching", "true", "IsSearchingByCity", "true",
                    "SearchCountryId", town[0], "SearchCityId", town[1], "SearchCompanyId", "1"));

                // a sorted column orders all rows before the page is cut: the first page of one row is the newest order or request, or not, by direction
                TransportOrderScreenTests.AssignNewVehicle(client, order, "34T" + System.DateTime.UtcNow.Ticks % 100000, name);
                TransportOrderScreenTests.AssignNewVehicle(client, other, "34U" + System.DateTime.UtcNow.Ticks % 100000, name + "B");
                TransportRequestScreenTests.NewSpotRequest(client, name + "S");
                // The second spot request is the newest one, so it is the one expected first under
                // a descending sort.
                var request = TransportRequestScreenTests.NewSpotRequest(client, name + "T");
                // Each triple holds the endpoint, the column it is sorted by and the id that must
                // come first when that column is sorted descending.
                foreach (var sorted in new[] { new[] { "AssignedVehiclesReportList", "TransportOrderId", other }, new[] { "ExpiringRequestsReportList", "TransportRequestId", request } })
                {
                    // A page size of 1 shows only the first row after sorting, and the trailing
                    // comma stops an id such as 12 from matching 123.
                    Assert.Contains("\"" + sorted[1] + "\":" + sorted[2] + ",", AdminScreen.Post(client, "/Report/" + sorted[0], "page", "1", "size", "1", "orderBy", sorted[1] + "-desc"));
                    // At least two matching rows exist by this point, so the ascending sort must
                    // put some other row first.
                    Assert.DoesNotContain("\"" + sorted[1] + "\":" + sorted[2] + ",", AdminScreen.Post(client, "/Report/" + sorted[0], "page", "1", "size", "1", "orderBy", sorted[1] + "-asc"));
                }
            }
        }

        [Fact]
        public void ActivityLogReportListsTheSignIn()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The list is filtered to user 1, whose display name the next line expects; the
                // test takes that user to be the account whose sign-in was logged.
                var json = AdminScreen.Post(client, "/Report/ListActivityLogReport", "page", "1", "size", "10", "SearchUserId", "1");
                Assert.Matches("\"NameSurname\":\"Sistem Yöneticisi\"", json);
            }
        }
    }
}
