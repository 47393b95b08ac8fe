/*
 * Drives the dashboard panel screens through a signed-in HTTP client, with one xUnit fact per
 * scenario, all sharing the AdminProgram class fixture. Each test makes its own panel with a
 * tick-based title and finds that panel's id by searching the list answer for the title. It then
 * walks the screens in the order the server needs: create before edit and detail, a selection
 * saved before it is read back, and the user link removed before the panel is deleted. The last
 * fact picks panels by title from the selection feed, then checks the home page and the chart
 * actions those panels point at, using the order helpers of TransportOrderScreenTests.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The dashboard panel screens over HTTP: list, create, edit, detail, a user's panel selection, delete;
    /// the seeded panels on the home page and the dashboard actions behind them
    /// </summary>
    public class DashboardPanelScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void PanelIsCreatedEditedSelectedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The tick count makes the title unique on each run, so the later searches by
                // title meet only this panel's row.
                var title = "Panel " + DateTime.Now.Ticks;
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Create"), "dashboardpanel-form");
                AdminScreen.Set(form, "PanelTitle", title);
                AdminScreen.Set(form, "Description", "Orders of the day");
                AdminScreen.Set(form, "Columns", "4");
                // The view path is built from the title, so it is as unique as the title itself.
                AdminScreen.Set(form, "ViewFullPath", "~/Views/Panels/" + title + ".cshtml");
                AdminScreen.Set(form, "IsActive", "true");
                AdminScreen.Set(form, "IsAdminPanel", "true");
                AdminScreen.Set(form, "IsForShipper", "true");
                // An empty save pair is posted as the pressed button; the check below expects a
                // redirect to the list rather than a rendered form.
                AdminScreen.Set(form, "save", "");
                var created = client.PostAsync("/DashboardPanel/Create", new FormUrlEncodedContent(form)).Result;
                Assert.Equal("/DashboardPanel/List", created.Headers.Location.OriginalString);
                // The title search with a page size of 50 keeps the new row inside one answer, and
                // the id is taken from the row that holds the title.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50", "SearchPanelTitle", title, "SearchIsActive", "-1", "SearchIsAdminPanel", "-1", "SearchIsUserPanel", "-1"), title);

                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Edit/" + id), "dashboardpanel-form");
                AdminScreen.Set(edit, "Description", "Orders of the week");
                AdminScreen.Set(edit, "save", "");
                Assert.Equal("/DashboardPanel/List", client.PostAsync("/DashboardPanel/Edit", new FormUrlEncodedContent(edit)).Result.Headers.Location.OriginalString);
                Assert.Contains("Orders of the week", AdminScreen.Get(client, "/DashboardPanel/Detail/" + id));

                Assert.Contains("id=\"dashboardpanel-selection\"", AdminScreen.Get(client, "/DashboardPanel/DashboardPanelSelection"));
                // The comma after the id keeps a longer id from matching: id 12 must not be
                // satisfied by an entry for 123.
                Assert.Contains("\"DashboardPanelId\":" + id + ",", AdminScreen.Post(client, "/DashboardPanel/DashboardPanelSelectionList"));
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/DashboardPanel/SaveUserDashboardSelection", "selectedIds", id));
                // The [^}]* part stops at the end of the JSON object, so IsSelected must belong to
                // this panel's entry and not to a later one.
                Assert.Matches("\"DashboardPanelId\":" + id + ",[^}]*\"IsSelected\":true", AdminScreen.Post(client, "/DashboardPanel/DashboardPanelSelectionList"));
                Assert.Contains(title, AdminScreen.Post(client, "/DashboardPanel/DashboardPanelUsersList", "panelId", id, "page", "1", "size", "10"));

                // The selection saved above is removed before the panel itself is deleted.
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/DashboardPanel/DeleteDashboardPanelUser", "panelId", id));
                AdminScreen.Post(client, "/DashboardPanel/DashboardPanelDelete", "id", id, "page", "1", "size", "10");
                // This list is not filtered by title, so the check covers the whole first page of
                // 50 rows.
                Assert.DoesNotContain(title, AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50"));
            }
        }

        [Fact]
        public void PanelWithATitleThatExistsOrAnEmptyTitleIsRefused()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var title = "Panel " + DateTime.Now.Ticks;
                // The same title is posted twice, upper-case and then lower-case, so the refusal
                // on the second pass shows that titles are compared without regard to case.
                for (var i = 0; i < 2; i++)
                {
                    var form = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Create"), "dashboardpanel-form");
                    AdminScreen.Set(form, "PanelTitle", i == 0 ? title.ToUpperInvariant() : title.ToLowerInvariant());
                    // The loop index is added to the view path, so only the title clashes between
                    // the two posts.
                    AdminScreen.Set(form, "ViewFullPath", "~/Views/Panels/" + title + i + ".cshtml");
                    AdminScreen.Set(form, "Columns", "4");
                    AdminScreen.Set(form, "save", "");
                    var answer = client.PostAsync("/DashboardPanel/Create", new FormUrlEncodedContent(form)).Result;
                    if (i == 1)
                        Assert.Contains("validation-summary-errors", answer.Content.ReadAsStringAsync().Result);
                }
                // Only the first, upper-case post was stored, so its row is looked up under that
                // spelling.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50"), title.ToUpperInvariant());

                // an empty title and view path answer the form with the validator's messages, on create and on edit
                foreach (var action in new[] { "Create", "Edit" })
                {
                    // Edit needs the id in its path, while Create takes none.
                    var form = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/" + action + (action == "Edit" ? "/" + id : "")), "dashboardpanel-form");
                    AdminScreen.Set(form, "PanelTitle", "");
                    AdminScreen.Set(form, "ViewFullPath", "");
                    AdminScreen.Set(form, "save", "");
                    // The [^<]* part allows no tag between the PanelTitle input and the error
                    // span, so the message must sit right after that field.
                    Assert.Matches("name=\"PanelTitle\"[^<]*<span class=\"field-validation-error\">", client.PostAsync("/DashboardPanel/" + action, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
                }
                // The one panel this test stored is removed again.
                AdminScreen.Post(client, "/DashboardPanel/DeleteItem", "id", id);
            }
        }

        [Fact]
        public void ChosenPanelsShowTheDataOfTodaysOrderItsVehicleAndTheCompaniesOnTheHomePage()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var selection = AdminScreen.Post(client, "/DashboardPanel/DashboardPanelSelectionList");
                // Each title is taken as it stands, and its id is read from the id that comes just
                // before that title in the feed. A title the feed does not contain yields an empty
                // string.
                var panels = new[] { "Taşıma Emirleri", "Araç Atamaları", "Firmalar" }
                    .Select(title => Regex.Match(selection, "\"DashboardPanelId\":(\\d+),\"DashboardPanelTitle\":\"" + title + "\"").Groups[1].Value).ToArray();
                // SelectMany turns each id into a repeated field: ids 3, 5 and 8 become
                // selectedIds,3,selectedIds,5,selectedIds,8.
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/DashboardPanel/SaveUserDashboardSelection", panels.SelectMany(id => new[] { "selectedIds", id }).ToArray()));
                var home = AdminScreen.Get(client, "/");
                Assert.Contains("<h2>Taşıma Emirleri</h2>", home);
                // The home page names, in data-chart and data-body, the action and the arguments
                // each chosen panel loads its chart from.
                Assert.Contains("data-chart=\"/TransportOrder/TransportOrdersChartData_New\" data-body=\"isMyList=false\"", home);
                Assert.Contains("data-chart=\"/TransportOrder/VehiclesAssignedDashboard\" data-body=\"chartType=2\"", home);
                Assert.Contains("data-chart=\"/Company/GetCompaniesStatusData\"", home);

                // today's count grows by the order made on the screens, and its vehicle counts in this month's bar only
                Func<int> today = () => int.Parse(Regex.Match(AdminScreen.Post(client, "/TransportOrder/TransportOrdersChartData_New", "isMyList", "false"), "\"total\":(\\d+)").Groups[1].Value);
                // Reading the total before any order exists gives the baseline that the new order
                // must raise by exactly one.
                var before = today();
                var name = "Panel" + DateTime.UtcNow.Ticks;
                var order = TransportOrderScreenTests.NewOrder(client, name);
                Assert.Equal(before + 1, today());
                // Taking the ticks modulo 100000 adds at most five digits, which keeps the plate
                // short while it still differs between runs.
                TransportOrderScreenTests.AssignNewVehicle(client, order, "34P" + DateTime.UtcNow.Ticks % 100000, name);
                // The first series1 array is cut at its closing bracket and split into one string
                // per value.
                var months = Regex.Match(AdminScreen.Post(client, "/TransportOrder/VehiclesAssignedDashboard", "chartType", "2"), "\"series1\":\\[([^\\]]*)").Groups[1].Value.Split(',');
                Assert.Equal(13, months.Length);
                Assert.Equal("0", months[0]);
                // Of the 13 values, the new assignment may raise only the last one, while the
                // first must stay at zero.
                Assert.NotEqual("0", months[12]);

                // every company category gets a colour, however many there are
                var companies = AdminScreen.Post(client, "/Company/GetCompaniesStatusData", "chartType", "0", "statusId", "0");
                // Each "x" key counts one category, and each colour starting with # counts one
                // colour given, so equal counts mean no category went without one.
                Assert.Equal(Regex.Matches(companies, "\"x\":").Count, Regex.Matches(companies, "\"color\":\"#").Count);
            }
        }
    }
}
