/*
 * Exercises user, role and access-control management over HTTP as the seeded administrator and as
 * a user of a freshly registered company. Forms are fetched from the pages, picked apart with
 * AdminScreen.FormOf, changed field by field and posted back whole, so hidden fields and tokens
 * come along. Option values such as role and company ids are scraped from the rendered HTML with
 * regular expressions rather than fixed, so the tests follow whatever the database holds. Success
 * is read from redirect Location headers, JSON fragments in grid responses and validation markers
 * in re-rendered forms. The company-administrator test depends on its order: the role must be
 * granted before the registered user can reach the company screens.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The user management screens over HTTP: users, roles, access control and the Excel export
    /// </summary>
    public class UserManagementScreenTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void UserIsCreatedEditedGivenAPasswordExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var email = "user" + DateTime.Now.Ticks + "@caldetec.local";
                var html = AdminScreen.Get(client, "/UserManagement/Create");
                var form = AdminScreen.FormOf(html, "user-form");
                // Picks the value of the first option whose label starts with "Operational"; if no
                // such option exists the field is set empty and the create fails.
                AdminScreen.Set(form, "SelectedUserRoleIds", Regex.Match(html, "<option value=\"(\\d+)\">Operational").Groups[1].Value);
                // The lazy, single-line match isolates the CompanyId select up to its first
                // closing tag, and the inner match takes its first numeric option: group 1 the id,
                // group 2 the label.
                var company = Regex.Match(Regex.Match(html, "name=\"CompanyId\".*?</select>", RegexOptions.Singleline).Value, "<option value=\"(\\d+)\">([^<]+)");
                AdminScreen.Set(form, "CompanyId", company.Groups[1].Value);
                AdminScreen.Set(form, "Email", email);
                AdminScreen.Set(form, "FirstName", "deniz");
                AdminScreen.Set(form, "LastName", "yılmaz");
                AdminScreen.Set(form, "MobilePhone", "5321234567");
                AdminScreen.Set(form, "FormattedMobilePhone", "5321234567");
                AdminScreen.Set(form, "Password", "Secret123");
                AdminScreen.Set(form, "save", "");
                AdminScreen.Set(form, "CompanyId", "");  // a form without a company comes back with its message
                Assert.Contains("validation-summary-errors", client.PostAsync("/UserManagement/Create", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
                // The company is put back so that the same form, otherwise unchanged, now saves.
                AdminScreen.Set(form, "CompanyId", company.Groups[1].Value);
                var created = client.PostAsync("/UserManagement/Create", new FormUrlEncodedContent(form)).Result;
                // A missing Location means the create was not redirected, and the response body is
                // shown as the failure message.
                Assert.True(created.Headers.Location != null, created.Content.ReadAsStringAsync().Result);
                Assert.Equal("/UserManagement/List", created.Headers.Location.OriginalString);
                var list = AdminScreen.Post(client, "/UserManagement/UserList", "page", "1", "size", "10", "SearchEmail", email);
                var id = AdminScreen.IdOfRow(list, email);
                // The label comes from HTML and may hold entities, while the grid JSON holds plain
                // text, so it is decoded before comparing.
                Assert.Contains("\"CompanyName\":\"" + System.Net.WebUtility.HtmlDecode(company.Groups[2].Value) + "\"", list);
                // The grid shows "deniz" and "yılmaz" as "Deniz Yılmaz", so the full name is built
                // with capitalised first letters.
                Assert.Contains("\"FullName\":\"Deniz Yılmaz\"", list);

                // the detail screen's activity log and credit transactions, which a registered company's user does not get
                string other;
                // Register yields a client signed in as a new company's user; the out value is not
                // needed here.
                using (var stranger = AdminScreen.Register(out other))
                    foreach (var grid in new[] { "/UserManagement/ListActivityLog", "/UserManagement/CompanyUserCreditTransactionList" })
                    {
                        // For each of the two grids the administrator gets a JSON page with a
                        // total, and the registered user gets the access-denied marker for the
                        // same user id.
                        Assert.Contains("\"Total\":", AdminScreen.Post(client, grid, "userId", id, "page", "1", "size", "10"));
                        Assert.Contains("id=\"access-denied\"", AdminScreen.Post(stranger, grid, "userId", id, "page", "1", "size", "10"));
                    }

                // A fresh edit form is loaded so that every field the server rendered is posted
                // back with only Phone2 changed.
                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/Edit/" + id), "user-form");
                AdminScreen.Set(edit, "Phone2", "2121234567");
                AdminScreen.Set(edit, "save", "");
                // The response is not read; the Detail page below shows whether the phone number
                // was saved.
                client.PostAsync("/UserManagement/Edit", new FormUrlEncodedContent(edit)).Wait();
                Assert.Contains("2121234567", AdminScreen.Get(client, "/UserManagement/Detail/" + id));

                // The same edit form is reused and posted with changepassword instead of save, so
                // save is removed first to post only one button.
                AdminScreen.Set(edit, "Password", "Changed123");
                edit.RemoveAll(f => f.Key == "save");
                AdminScreen.Set(edit, "changepassword", "");
                AdminScreen.Set(edit, "DriverUserModel.IDNumber", "");  // what the driver's field set posts once the Driver role is ticked
                client.PostAsync("/UserManagement/Edit", new FormUrlEncodedContent(edit)).Wait();
                // Signing in with the new password and finding the email on the home page proves
                // the change took effect.
                using (var user = AdminScreen.SignedIn(email, "Changed123"))
                    Assert.Contains(email, AdminScreen.Get(user, "/"));

                // The export is asked for with a GET and a selectedIds query holding just this
                // user's id.
                var export = client.GetAsync("/UserManagement/ExportExcelSelected?selectedIds=" + id).Result.Content.ReadAsByteArrayAsync().Result;
                // Compares the first two bytes with a fixed file signature; a response shorter
                // than two bytes throws here instead of failing the assertion.
                Assert.Equal(new byte[] { 0x50, 0x4b }, new[] { export[0], export[1] });

                // The delete response is not checked; the email search that follows must come back
                // without the user.
                AdminScreen.Post(client, "/UserManagement/Delete", "id", id, "page", "1", "size", "10");
                Assert.DoesNotContain(email, AdminScreen.Post(client, "/UserManagement/UserList", "page", "1", "size", "10", "SearchEmail", email));
            }
        }

        [Fact]
        public void DriverUserIsAddedOnTheVehicleScreenAndItsDetailsRead()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The vehicle create page points its driver insert action at InsertDriverUser,
                // which the rest of the test calls directly.
                Assert.Contains("data-insert=\"/UserManagement/InsertDriverUser\"", AdminScreen.Get(client, "/TransportVehicle/Create"));
                // An 11-digit id number from the tick count, e.g. ticks 638000000012345678 give a
                // remainder of 12345678 and "00012345678".
                var idNumber = (DateTime.Now.Ticks % 100000000000).ToString("00000000000");
                var inserted = AdminScreen.Post(client, "/UserManagement/InsertDriverUser", "IDNumber", idNumber, "FirstName", "kemal", "LastName", "sürücü",
                    "MobilePhone", "5329998877", "GenderId", "1", "LicenceNumber", "L-" + idNumber);
                // The pattern needs this exact key order in the JSON; on any other answer the id
                // is empty and the next line fails showing the response.
                var userId = Regex.Match(inserted, "\"success\":true,\"message\":\"\",\"userId\":(\\d+)").Groups[1].Value;
                Assert.True(userId != "", inserted);
                // The driver list marks the entry matching selectedId as selected and shows the
                // name capitalised as "Kemal Sürücü".
                Assert.Contains("{\"id\":" + userId + ",\"text\":\"Kemal Sürücü\",\"selected\":true}", AdminScreen.Post(client, "/UserManagement/AllDriverUsers", "label", "", "selectedId", userId));
                // Driver details are read back by user id and carry the licence number given at
                // insert.
                Assert.Contains("\"LicenceNumber\":\"L-" + idNumber + "\"", AdminScreen.Post(client, "/UserManagement/GetDriverInfo", "userid", userId));

                // the same id number again is refused, and a user without a driver record has no driver details
                Assert.Contains("\"success\":false", AdminScreen.Post(client, "/UserManagement/InsertDriverUser", "IDNumber", idNumber, "FirstName", "kemal", "LastName", "sürücü"));
                // User id 1 is used as a user with no driver record.
                Assert.Contains("\"success\":false", AdminScreen.Post(client, "/UserManagement/GetDriverInfo", "userid", "1"));

                // a registered company's user, without the vehicle and order screens' rights, gets no driver details
                string other;
                // The registered company's user is refused the driver details of the driver
                // created above.
                using (var stranger = AdminScreen.Register(out other))
                    Assert.Contains("\"success\":false", AdminScreen.Post(stranger, "/UserManagement/GetDriverInfo", "userid", userId));
            }
        }

        [Fact]
        public void RoleIsCreatedEditedAllowedAPermissionAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // Tick-based role name, so the role list lookups below find only this run's role.
                var name = "Role" + DateTime.Now.Ticks;
                Assert.Contains("id=\"role-grid\"", AdminScreen.Get(client, "/UserManagement/Roles"));
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/RoleCreate"), "role-form");
                AdminScreen.Set(form, "Name", name);
                AdminScreen.Set(form, "SystemName", name);
                // A successful create redirects to the roles list, which is read from the Location
                // header.
                Assert.Equal("/UserManagement/Roles", client.PostAsync("/UserManagement/RoleCreate", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);
                // A page of 100 rows is asked for so that the new role is among those searched for
                // its exact name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UserManagement/RoleList", "page", "1", "size", "100"), "\"Name\":\"" + name + "\"");

                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/RoleEdit/" + id), "role-form");
                AdminScreen.Set(edit, "Name", name + " edited");
                client.PostAsync("/UserManagement/RoleEdit", new FormUrlEncodedContent(edit)).Wait();
                Assert.Contains("\"Name\":\"" + name + " edited\"", AdminScreen.Post(client, "/UserManagement/RoleList", "page", "1", "size", "100"));

                // The ACL form is fetched whole and posted back with one added checkbox pair, so
                // the other permissions are reposted as they stand.
                var acl = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/Acl"), "acl-form");
                acl.Add(new System.Collections.Generic.KeyValuePair<string, string>("allow_" + id, "ManageReports"));
                client.PostAsync("/UserManagement/Acl", new FormUrlEncodedContent(acl)).Wait();
                // The pattern must match the checked allow checkbox of this role for ManageReports
                // on the reloaded ACL page.
                Assert.Matches("name=\"allow_" + id + "\" value=\"ManageReports\" checked", AdminScreen.Get(client, "/UserManagement/Acl"));

                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/UserManagement/DeleteRoleItem", "id", id));
                // Checking for the bare name also covers the edited "... edited" name.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/UserManagement/RoleList", "page", "1", "size", "100"));
            }
        }

        [Fact]
        public void CompanyAdministratorKeepsUsersAndRolesInHisOwnCompany()
        {
            string email;
            using (var admin = AdminScreen.SignedIn())
            using (var client = AdminScreen.Register(out email))
            {
                // the administrator gives the registered company's administrator a role that manages the company's users
                var granted = AdminRole(admin, "Granted" + DateTime.Now.Ticks);
                // Gives the new role ManageCompanyUsers, which the registered user is about to
                // receive.
                var acl = AdminScreen.FormOf(AdminScreen.Get(admin, "/UserManagement/Acl"), "acl-form");
                acl.Add(new KeyValuePair<string, string>("allow_" + granted, "ManageCompanyUsers"));
                admin.PostAsync("/UserManagement/Acl", new FormUrlEncodedContent(acl)).Wait();
                // The registered user's id is found by email in the administrator's user list.
                var userId = AdminScreen.IdOfRow(AdminScreen.Post(admin, "/UserManagement/UserList", "page", "1", "size", "10", "SearchEmail", email), email);
                var user = AdminScreen.FormOf(AdminScreen.Get(admin, "/UserManagement/Edit/" + userId), "user-form");
                // Add rather than Set, so the granted role is posted as a further
                // SelectedUserRoleIds value beside those the form already holds.
                user.Add(new KeyValuePair<string, string>("SelectedUserRoleIds", granted));
                AdminScreen.Set(user, "save", "");
                admin.PostAsync("/UserManagement/Edit", new FormUrlEncodedContent(user)).Wait();
                // With the granted role, the registered user now reaches his company's roles grid.
                Assert.Contains("id=\"role-grid\"", AdminScreen.Get(client, "/UserManagement/CompanyRoles"));

                // a new user goes into his own company, not into the administrator's (company 1)
                var html = AdminScreen.Get(client, "/UserManagement/Create");
                var form = AdminScreen.FormOf(html, "user-form");
                // The create form comes pre-filled with the registered user's own company id, kept
                // for the second post.
                var own = form.Find(f => f.Key == "CompanyId").Value;
                // Picks the first option whose label starts with "ShipperEmployee" from the
                // company user's create page.
                AdminScreen.Set(form, "SelectedUserRoleIds", Regex.Match(html, "<option value=\"(\\d+)\">ShipperEmployee").Groups[1].Value);
                AdminScreen.Set(form, "Email", "employee" + DateTime.Now.Ticks + "@caldetec.local");
                AdminScreen.Set(form, "FirstName", "can");
                AdminScreen.Set(form, "LastName", "kaya");
                AdminScreen.Set(form, "MobilePhone", "5321234567");
                AdminScreen.Set(form, "FormattedMobilePhone", "5321234567");
                AdminScreen.Set(form, "save", "");
                // Company 1 is refused with a validation summary; the same form with the own
                // company id is then accepted.
                AdminScreen.Set(form, "CompanyId", "1");
                Assert.Contains("validation-summary-errors", client.PostAsync("/UserManagement/Create", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
                AdminScreen.Set(form, "CompanyId", own);
                // A company administrator's create redirects to CompanyUsers, not to the List
                // address the administrator gets.
                Assert.Equal("/UserManagement/CompanyUsers", client.PostAsync("/UserManagement/Create", new FormUrlEncodedContent(form)).Result.Headers.Location.OriginalString);

                // his company's role he deletes; the administrator's role he neither deletes nor edits
                var name = "Own" + DateTime.Now.Ticks;
                // Only the name is set; the role is then looked up in the company roles list, not
                // the full role list.
                var role = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/RoleCreate"), "role-form");
                AdminScreen.Set(role, "Name", name);
                client.PostAsync("/UserManagement/RoleCreate", new FormUrlEncodedContent(role)).Wait();
                var ownRole = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UserManagement/CompanyRolesList", "page", "1", "size", "100"), "\"Name\":\"" + name + "\"");
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/UserManagement/DeleteRoleItem", "id", ownRole));
                var other = "Other" + DateTime.Now.Ticks;
                var otherRole = AdminRole(admin, other);
                Assert.Contains("\"success\":false", AdminScreen.Post(client, "/UserManagement/DeleteRoleItem", "id", otherRole));
                AdminScreen.Post(client, "/UserManagement/RoleDelete", "id", otherRole, "page", "1", "size", "100");
                AdminScreen.Post(client, "/UserManagement/RoleEdit", "Id", otherRole, "Name", other + " renamed", "SystemName", other, "Active", "true");
                // The closing quote in the fragment makes sure the role still has its old name,
                // since "... renamed" would not match.
                Assert.Contains("\"Name\":\"" + other + "\"", AdminScreen.Post(admin, "/UserManagement/RoleList", "page", "1", "size", "100"));

                // nor does he move his own user into the administrator's company
                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/UserManagement/Edit/" + userId), "user-form");
                AdminScreen.Set(edit, "CompanyId", "1");
                AdminScreen.Set(edit, "save", "");
                Assert.Contains("validation-summary-errors", client.PostAsync("/UserManagement/Edit", new FormUrlEncodedContent(edit)).Result.Content.ReadAsStringAsync().Result);

                // a role that a user of another company holds stays, for the administrator too
                Assert.Contains("\"success\":false", AdminScreen.Post(admin, "/UserManagement/DeleteRoleItem", "id", granted));
                // The other role, held by no user, is deleted, leaving no role of this test
                // behind.
                Assert.Contains("\"success\":true", AdminScreen.Post(admin, "/UserManagement/DeleteRoleItem", "id", otherRole));
            }
        }

        /// <summary>
        /// The id of a new role that the administrator creates (a role of the administrator's company)
        /// </summary>
        private static string AdminRole(HttpClient admin, string name)
        {
            // Sets both Name and SystemName to the given name; the id is then looked up by exact
            // name among the first 100 roles, so an unsaved role leaves IdOfRow nothing to find.
            var form = AdminScreen.FormOf(AdminScreen.Get(admin, "/UserManagement/RoleCreate"), "role-form");
            AdminScreen.Set(form, "Name", name);
            AdminScreen.Set(form, "SystemName", name);
            admin.PostAsync("/UserManagement/RoleCreate", new FormUrlEncodedContent(form)).Wait();
            return AdminScreen.IdOfRow(AdminScreen.Post(admin, "/UserManagement/RoleList", "page", "1", "size", "100"), "\"Name\":\"" + name + "\"");
        }
    }
}
