using System;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The dashboard panel screens over HTTP (issue 18): list, create, edit, detail, a user's panel selection, delete
    /// </summary>
    public class DashboardPanelScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void PanelIsCreatedEditedSelectedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var title = "Panel " + DateTime.Now.Ticks;
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Create"), "dashboardpanel-form");
                AdminScreen.Set(form, "PanelTitle", title);
                AdminScreen.Set(form, "Description", "Orders of the day");
                AdminScreen.Set(form, "Columns", "4");
                AdminScreen.Set(form, "ViewFullPath", "~/Views/Panels/" + title + ".cshtml");
                AdminScreen.Set(form, "IsActive", "true");
                AdminScreen.Set(form, "IsAdminPanel", "true");
                AdminScreen.Set(form, "IsForShipper", "true");
                AdminScreen.Set(form, "save", "");
                var created = client.PostAsync("/DashboardPanel/Create", new FormUrlEncodedContent(form)).Result;
                Assert.Equal("/DashboardPanel/List", created.Headers.Location.OriginalString);
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50", "SearchPanelTitle", title, "SearchIsActive", "-1", "SearchIsAdminPanel", "-1", "SearchIsUserPanel", "-1"), title);

                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Edit/" + id), "dashboardpanel-form");
                AdminScreen.Set(edit, "Description", "Orders of the week");
                AdminScreen.Set(edit, "save", "");
                Assert.Equal("/DashboardPanel/List", client.PostAsync("/DashboardPanel/Edit", new FormUrlEncodedContent(edit)).Result.Headers.Location.OriginalString);
                Assert.Contains("Orders of the week", AdminScreen.Get(client, "/DashboardPanel/Detail/" + id));

                Assert.Contains("id=\"dashboardpanel-selection\"", AdminScreen.Get(client, "/DashboardPanel/DashboardPanelSelection"));
                Assert.Contains("\"DashboardPanelId\":" + id + ",", AdminScreen.Post(client, "/DashboardPanel/DashboardPanelSelectionList"));
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/DashboardPanel/SaveUserDashboardSelection", "selectedIds", id));
                Assert.Matches("\"DashboardPanelId\":" + id + ",[^}]*\"IsSelected\":true", AdminScreen.Post(client, "/DashboardPanel/DashboardPanelSelectionList"));
                Assert.Contains(title, AdminScreen.Post(client, "/DashboardPanel/DashboardPanelUsersList", "panelId", id, "page", "1", "size", "10"));

                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/DashboardPanel/DeleteDashboardPanelUser", "panelId", id));
                AdminScreen.Post(client, "/DashboardPanel/DashboardPanelDelete", "id", id, "page", "1", "size", "10");
                Assert.DoesNotContain(title, AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50"));
            }
        }

        [Fact]
        public void PanelWithATitleThatExistsIsRefused()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var title = "Panel " + DateTime.Now.Ticks;
                for (var i = 0; i < 2; i++)
                {
                    var form = AdminScreen.FormOf(AdminScreen.Get(client, "/DashboardPanel/Create"), "dashboardpanel-form");
                    AdminScreen.Set(form, "PanelTitle", i == 0 ? title.ToUpperInvariant() : title.ToLowerInvariant());
                    AdminScreen.Set(form, "ViewFullPath", "~/Views/Panels/" + title + i + ".cshtml");
                    AdminScreen.Set(form, "Columns", "4");
                    AdminScreen.Set(form, "save", "");
                    var answer = client.PostAsync("/DashboardPanel/Create", new FormUrlEncodedContent(form)).Result;
                    if (i == 1)
                        Assert.Contains("validation-summary-errors", answer.Content.ReadAsStringAsync().Result);
                }
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/DashboardPanel/DashboardPanelList", "page", "1", "size", "50"), title.ToUpperInvariant());
                AdminScreen.Post(client, "/DashboardPanel/DeleteItem", "id", id);
            }
        }
    }
}
