/*
 * Drives the material, material group, product group and expense type screens through a signed-in
 * admin HttpClient and checks the HTML and JSON that come back. Each test makes its own records
 * with a tick-based name, so runs don't collide. It reads the new record's id back from a list
 * endpoint and then posts edit, feed and delete requests against that id. NewMaterialGroup and
 * NewUnit are also called from other test classes to supply a group id and a unit id, so any
 * change to what they post reaches those tests as well.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The material screens over HTTP: materials, material groups, product groups and expense types
    /// </summary>
    public class MaterialScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The saved-notice text is shared with DirectoryScreenTests, so every screen's save is
        /// checked against one string.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void MaterialGroupIsCreatedOnceEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"materialgroup-grid\"", AdminScreen.Get(client, "/MaterialGroup/List"));
                // Ticks modulo 10000000000 keeps at most ten digits, so the name stays short yet
                // differs per run, e.g. ticks 638500001234567890 gives "Group1234567890".
                var name = "Group" + DateTime.UtcNow.Ticks % 10000000000;
                var id = NewMaterialGroup(client, name);
                // A second create with the same code must fail and show the validation summary,
                // because the group from NewMaterialGroup already holds this code.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/MaterialGroup/Create", "MaterialGroupCode", name, "MaterialGroupDescription", name, "IsActive", "true", "save", ""));
                // The edit page is opened before its post, as a browser would; its body is not
                // checked.
                AdminScreen.Get(client, "/MaterialGroup/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/MaterialGroup/Edit", "Id", id, "MaterialGroupCode", name, "MaterialGroupDescription", name + "E", "IsActive", "true", "save", ""));
                // The search by code must return the edited description, which proves the edit was
                // stored and not only acknowledged.
                Assert.Contains("\"MaterialGroupDescription\":\"" + name + "E\"", AdminScreen.Post(client, "/MaterialGroup/MaterialGroupDataList", "SearchMaterialGroupCode", name));
                // The material group delete answers with a "success" key, unlike the material and
                // product group deletes below.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/MaterialGroup/DeleteItem", "id", id));
                // The search for the name must come back without it, so the delete removes the row
                // rather than hiding it in the form.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/MaterialGroup/MaterialGroupDataList", "SearchMaterialGroupCode", name));
                // the deleted group is no duplicate of a new one
                Assert.Contains(Saved, AdminScreen.Post(client, "/MaterialGroup/Create", "MaterialGroupCode", name, "MaterialGroupDescription", name + "E", "IsActive", "true", "save", ""));
            }
        }

        [Fact]
        public void MaterialIsCreatedEditedFedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"material-grid\"", AdminScreen.Get(client, "/Material/List"));
                // The material, its group and its unit all share one name; the searches below
                // match on this name.
                var name = "M" + DateTime.UtcNow.Ticks % 10000000000;
                var group = NewMaterialGroup(client, name);
                var unit = NewUnit(client, name);
                var create = AdminScreen.Get(client, "/Material/Create");
                // The company is the first option of the create form's CompanyId select, so the
                // test needs at least one company to exist.
                var company = CustomerScreenTests.FirstOption(create, "CompanyId");
                Assert.Contains(Saved, AdminScreen.Post(client, "/Material/Create", "CompanyId", company, "MaterialGroupId", group, "MaterialNumber", name, "MaterialDescription", name,
                    "MaterialWeight", "25", "UnitOfMeasureId", unit, "IsActive", "true", "save", ""));
                // The id is read from the row whose MaterialNumber equals the name. A search by
                // prefix could return other rows, so the exact marker picks out this one.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Material/MaterialDataList", "SearchMaterialNumber", name), "\"MaterialNumber\":\"" + name + "\"");
                AdminScreen.Get(client, "/Material/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/Material/Edit", "Id", id, "CompanyId", company, "MaterialGroupId", group, "MaterialNumber", name, "MaterialDescription", name + "E",
                    "MaterialWeight", "30", "UnitOfMeasureId", unit, "IsActive", "true", "save", ""));
                // The list search must show the edited description.
                Assert.Contains("\"MaterialDescription\":\"" + name + "E\"", AdminScreen.Post(client, "/Material/MaterialDataList", "SearchMaterialNumber", name));
                // an edit that leaves the six compared fields as they are is no duplicate of the material itself
                Assert.Contains(Saved, AdminScreen.Post(client, "/Material/Edit", "Id", id, "CompanyId", company, "MaterialGroupId", group, "MaterialNumber", name, "MaterialDescription", name + "E",
                    "MaterialWeight", "35", "UnitOfMeasureId", unit, "IsActive", "true", "save", ""));
                // AllMaterials filtered by the group id must list the material under its edited
                // description.
                Assert.Contains(name + "E", AdminScreen.Post(client, "/Material/AllMaterials", "label", "", "groupId", group));
                // The material delete answers with a "result" key.
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/Material/DeleteItem", "id", id));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Material/MaterialDataList", "SearchMaterialNumber", name));
            }
        }

        [Fact]
        public void GroupIsQuickCreatedFromTheMaterialFormAndMaterialFromTheList()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // A "Q" prefix and ten tick digits keep this test's records apart from those of
                // the other tests.
                var name = "Q" + DateTime.UtcNow.Ticks % 10000000000;
                Assert.Contains("action=\"/Material/InsertMaterialGroup\"", AdminScreen.Get(client, "/Material/Create"));
                // The quick insert must accept an empty code when a description is given.
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/Material/InsertMaterialGroup", "MaterialGroupCode", "", "MaterialGroupDescription", name + "N"));
                // The regex takes the new group's id from the quick insert's JSON. That JSON must
                // carry an empty title right before the id, or the match is empty and later steps
                // fail.
                var group = Regex.Match(AdminScreen.Post(client, "/Material/InsertMaterialGroup", "MaterialGroupCode", name, "MaterialGroupDescription", name), "\"result\":true,\"title\":\"\",\"id\":(\\d+)").Groups[1].Value;
                // The group feed shows each item as "code (description)" and marks the requested
                // id as selected, e.g. name Q42 gives "Q42 (Q42)".
                Assert.Contains("\"Id\":\"" + group + "\",\"Text\":\"" + name + " (" + name + ")\",\"Selected\":true", AdminScreen.Post(client, "/Material/AllMaterialGroups", "label", "-", "selectedId", group));
                // A second quick insert with the same code is refused with result false, even
                // though its description differs.
                Assert.Contains("\"result\":false", AdminScreen.Post(client, "/Material/InsertMaterialGroup", "MaterialGroupCode", name, "MaterialGroupDescription", name + "2"));

                Assert.Contains("action=\"/Material/InsertMaterial\"", AdminScreen.Get(client, "/Material/List"));
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/Material/InsertMaterial", "MaterialGroupId", group, "MaterialNumber", name, "MaterialDescription", name));
                // Only the start of MaterialGroupName is checked, because the closing quote is
                // left out of the expected text.
                Assert.Contains("\"MaterialGroupName\":\"" + name, AdminScreen.Post(client, "/Material/MaterialDataList", "SearchMaterialNumber", name));
            }
        }

        [Fact]
        public void ProductGroupIsCreatedEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"materialproductgroup-grid\"", AdminScreen.Get(client, "/MaterialProductGroup/List"));
                var name = "P" + DateTime.UtcNow.Ticks % 10000000000;
                var group = NewMaterialGroup(client, name);
                var unit = NewUnit(client, name);
                // The load type is created with a fixed code of 7, and its response is not
                // checked; the list search that follows must still find it by name.
                AdminScreen.Post(client, "/UETDSLoadType/Create", "LoadTypeCode", "7", "LoadTypeName", name, "save", "");
                var loadType = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UETDSLoadType/UETDSLoadTypeDataList", "SearchName", name), "\"LoadTypeName\":\"" + name + "\"");
                // The fields are given as alternating name and value pairs, the form
                // AdminScreen.Post takes.
                var fields = new[] { "MaterialGroupId", group, "ProductGroupName", name, "UETDSLoadTypeId", loadType, "UnitOfMeasureId", unit, "UETDSQuantityPerPallet", "10", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/MaterialProductGroup/Create", fields));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/MaterialProductGroup/MaterialProductGroupDataList", "SearchProductGroupName", name), "\"ProductGroupName\":\"" + name + "\"");
                AdminScreen.Get(client, "/MaterialProductGroup/Edit/" + id);
                // The Id pair and the changed fields go through DestinationScreenTests.Join to
                // form the edit post.
                Assert.Contains(Saved, AdminScreen.Post(client, "/MaterialProductGroup/Edit", DestinationScreenTests.Join(new[] { "Id", id }, "MaterialGroupId", group, "ProductGroupName", name + "E", "UETDSLoadTypeId", loadType, "UnitOfMeasureId", unit, "UETDSQuantityPerPallet", "12", "save", "")));
                Assert.Contains("\"ProductGroupName\":\"" + name + "E\"", AdminScreen.Post(client, "/MaterialProductGroup/MaterialProductGroupDataList", "SearchProductGroupName", name));
                // The product group delete answers with a "resultSuccess" key.
                Assert.Contains("\"resultSuccess\":true", AdminScreen.Post(client, "/MaterialProductGroup/DeleteItem", "id", id));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/MaterialProductGroup/MaterialProductGroupDataList", "SearchProductGroupName", name));
            }
        }

        [Fact]
        public void ExpenseTypeIsCreatedForARoleShownEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"expensetype-grid\"", AdminScreen.Get(client, "/ExpenseType/List"));
                // The role is the first option of the SelectedUserRoleIds field on the create
                // form.
                var role = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/ExpenseType/Create"), "SelectedUserRoleIds");
                // The full tick count is used here, with no modulo, so the name is longer but
                // unique.
                var name = "Expense" + DateTime.UtcNow.Ticks;
                // A post with only the name must not save.
                Assert.DoesNotContain(Saved, AdminScreen.Post(client, "/ExpenseType/Create", "ExpenseTypeName", name, "save", ""));
                Assert.Contains(Saved, AdminScreen.Post(client, "/ExpenseType/Create", "ExpenseTypeName", name, "IsAddedToSettlement", "true", "SelectedUserRoleIds", role, "save", ""));
                // With a page size of 1000 the new row is expected on the first page, which holds
                // only while there are fewer than 1000 expense types.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/ExpenseType/ExpenseTypeList", "size", "1000"), "\"ExpenseTypeName\":\"" + name + "\"");
                Assert.Contains(name, AdminScreen.Get(client, "/ExpenseType/Detail/" + id));
                AdminScreen.Get(client, "/ExpenseType/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/ExpenseType/Edit", "Id", id, "ExpenseTypeName", name + "E", "SelectedUserRoleIds", role, "save", ""));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/ExpenseType/AllExpenseTypes", "label", "", "selectedId", "0"));
                // The delete's response is not checked; the list read that follows proves the row
                // is gone.
                AdminScreen.Post(client, "/ExpenseType/ExpenseTypeDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/ExpenseType/ExpenseTypeList", "size", "1000"));
            }
        }

        /// <summary>
        /// A new material group made through its form; returns its id
        /// </summary>
        internal static string NewMaterialGroup(HttpClient client, string name)
        {
            // The create must show the saved notice, so a duplicate code fails here instead of
            // returning a wrong id.
            Assert.Contains(Saved, AdminScreen.Post(client, "/MaterialGroup/Create", "MaterialGroupCode", name, "MaterialGroupDescription", name, "IsActive", "true", "save", ""));
            // The id comes from the row whose code equals the name exactly.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/MaterialGroup/MaterialGroupDataList", "SearchMaterialGroupCode", name), "\"MaterialGroupCode\":\"" + name + "\"");
        }

        /// <summary>
        /// A new unit of measure inserted in its grid; returns its id
        /// </summary>
        internal static string NewUnit(HttpClient client, string name)
        {
            // The measure code is the name's last six characters, so the name must have at least
            // six or Substring throws, e.g. "M1234567890" gives "567890". The insert's answer is
            // not checked.
            AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureInsert", "MeasureName", name, "MeasureCode", name.Substring(name.Length - 6), "IsWeight", "true", "IsActive", "true");
            // The unit is found by its exact MeasureName in a list of up to 1000 rows.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureList", "size", "1000"), "\"MeasureName\":\"" + name + "\"");
        }
    }
}
