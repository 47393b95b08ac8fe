/*
 * Covers the formula screens: parameters that name an SQL function, formulas built from those
 * parameters, math operators edited in a grid, and waybill types. Each test makes a name unique
 * with the tick count and finds the row id in the list JSON through IdOfRow. NewParameter makes
 * the parameter that both the parameter and formula tests start from. One test checks how failed
 * validation is reported, either as ModelState in the grid JSON or as a notice on the next page.
 */
using System;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The formula and waybill type screens over HTTP: formulas, their operators and parameters,
    /// parameter evaluation, waybill types
    /// </summary>
    public class FormulaScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The same redirect body that DirectoryScreenTests uses to recognise a saved form.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void ParameterIsCreatedShownEditedEvaluatedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The parameter page must carry the form that posts to CalculateFormulaParameter,
                // which is used later in this test.
                Assert.Contains("action=\"/Formula/CalculateFormulaParameter\"", AdminScreen.Get(client, "/Formula/Parameters"));
                var name = "Parameter" + DateTime.UtcNow.Ticks;
                var id = NewParameter(client, name);
                Assert.Contains("PRM_TOLL_FEE", AdminScreen.Get(client, "/Formula/ParameterDetail/" + id));
                AdminScreen.Get(client, "/Formula/ParameterEdit/" + id);
                // The edit resends the function name and its parameter list unchanged, so only the
                // name differs from the created row.
                Assert.Contains(Saved, AdminScreen.Post(client, "/Formula/ParameterEdit", "Id", id, "FormulaParameterName", name + "E", "SqlFunctionName", "PRM_TOLL_FEE",
                    "SqlFunctionParameterNames", "@transportVehicleId, @dateFrom, @dateTo", "save", ""));
                Assert.Contains("\"FormulaParameterName\":\"" + name + "E\"", AdminScreen.Post(client, "/Formula/FormulaParameterList", "size", "1000"));
                // The evaluation receives the parameter id and a one-month range through the
                // TollFeeModel fields, and it must answer status true.
                Assert.Contains("\"status\":true", AdminScreen.Post(client, "/Formula/CalculateFormulaParameter", "Id", id,
                    "TollFeeModel.DateFrom", "2026-01-01T00:00", "TollFeeModel.DateTo", "2026-02-01T00:00"));
                AdminScreen.Post(client, "/Formula/FormulaParameterDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Formula/FormulaParameterList", "size", "1000"));
            }
        }

        [Fact]
        public void FormulaIsCreatedFromParametersMadeDefaultEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"formula-grid\"", AdminScreen.Get(client, "/Formula/List"));
                var name = "Formula" + DateTime.UtcNow.Ticks;
                var parameter = NewParameter(client, name);
                Assert.Contains(name, AdminScreen.Get(client, "/Formula/Create"));
                // FormulaScheme refers to the parameter by name in brackets, while
                // FormulaCalculation refers to it by id in braces; for parameter id 7 this gives
                // {7} * 2.
                Assert.Contains(Saved, AdminScreen.Post(client, "/Formula/Create", "FormulaName", name, "FormulaScheme", "[" + name + "] * 2", "FormulaCalculation", "{" + parameter + "} * 2",
                    "FormulaParameterIdsString", parameter, "IsDefault", "true", "save", ""));
                var list = AdminScreen.Post(client, "/Formula/FormulaList", "SearchFormulaName", name);
                var id = AdminScreen.IdOfRow(list, "\"FormulaName\":\"" + name + "\"");
                // The row is checked in the same search answer, so IsDefault true must have been
                // saved along with the name.
                Assert.Contains("\"IsDefault\":true", list);
                Assert.Contains(name, AdminScreen.Get(client, "/Formula/Detail/" + id));
                // The edit reposts every field the page holds and changes only the name, so the
                // parameter choice and other settings go back unchanged.
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/Formula/Edit/" + id), "formula-form");
                AdminScreen.Set(fields, "FormulaName", name + "E");
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/Formula/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains("\"FormulaName\":\"" + name + "E\"", AdminScreen.Post(client, "/Formula/FormulaList", "SearchFormulaName", name));

                // the edit keeps the chosen parameter; clearing every parameter removes it
                var chosen = new System.Collections.Generic.KeyValuePair<string, string>("FormulaParameterIds", parameter);
                fields = AdminScreen.FormOf(AdminScreen.Get(client, "/Formula/Edit/" + id), "formula-form");
                // The reloaded form must still hold the FormulaParameterIds pair for the
                // parameter, so the pair is compared whole, as key and value.
                Assert.Contains(chosen, fields);
                fields.Remove(chosen);
                AdminScreen.Set(fields, "save", "");
                Assert.Contains(Saved, client.PostAsync("/Formula/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.DoesNotContain(chosen, AdminScreen.FormOf(AdminScreen.Get(client, "/Formula/Edit/" + id), "formula-form"));
                AdminScreen.Post(client, "/Formula/FormulaDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Formula/FormulaList", "SearchFormulaName", name));
            }
        }

        [Fact]
        public void OperatorIsInsertedUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The operator page's grid is marked with the name formula-grid.
                Assert.Contains("data-gridedit=\"formula-grid\"", AdminScreen.Get(client, "/Formula/Operators"));
                var name = "Operator" + DateTime.UtcNow.Ticks;
                AdminScreen.Post(client, "/Formula/FormulaMathOperatorInsert", "MathOperatorName", name, "MathOperatorCode", "%", "DisplayOrder", "9");
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Formula/FormulaMathOperatorList", "size", "1000"), "\"MathOperatorName\":\"" + name + "\"");
                AdminScreen.Post(client, "/Formula/FormulaMathOperatorUpdate", "Id", id, "MathOperatorName", name + "E", "MathOperatorCode", "%", "DisplayOrder", "9");
                Assert.Contains(name + "E", AdminScreen.Post(client, "/Formula/FormulaMathOperatorList", "size", "1000"));
                AdminScreen.Post(client, "/Formula/FormulaMathOperatorDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Formula/FormulaMathOperatorList", "size", "1000"));
            }
        }

        /// <summary>
        /// Grid inserts and updates that fail validation answer with their messages: GridAction puts the
        /// ModelState errors into the grid JSON; a controller's error notice shows on the next page
        /// </summary>
        [Fact]
        public void GridInsertOrUpdateThatFailsValidationAnswersWithItsMessage()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // An empty operator name must fail validation. The answer carries ModelState with
                // a MathOperatorName error list.
                var answer = AdminScreen.Post(client, "/Formula/FormulaMathOperatorInsert", "MathOperatorName", "", "MathOperatorCode", "^", "DisplayOrder", "9");
                Assert.Contains("\"ModelState\":{\"MathOperatorName\":[\"", answer);
                // The operator code must not come back as a row, so the invalid insert added
                // nothing.
                Assert.DoesNotContain("\"MathOperatorCode\":\"^\"", answer);

                var name = "Trailer" + DateTime.UtcNow.Ticks;
                AdminScreen.Post(client, "/TrailerType/TrailerTypeInsert", "TrailerTypeName", name);
                // The second insert's answer is searched for the row named with a B suffix, and
                // that row's id is taken from it.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TrailerType/TrailerTypeInsert", "TrailerTypeName", name + "B", "page", "1", "size", "1000"), name + "B");
                // Renaming the B row to the first trailer type's name must fail with a
                // TrailerTypeName error in ModelState.
                Assert.Contains("\"ModelState\":{\"TrailerTypeName\":[\"", AdminScreen.Post(client, "/TrailerType/TrailerTypeUpdate", "Id", id, "TrailerTypeName", name));
                // A free name passes, and ModelState is null in the grid JSON.
                Assert.Contains("\"ModelState\":null", AdminScreen.Post(client, "/TrailerType/TrailerTypeUpdate", "Id", id, "TrailerTypeName", name + "C"));

                var unit = "Unit" + DateTime.UtcNow.Ticks;
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureInsert", "MeasureName", unit, "IsActive", "true");
                // Grid inserts report through a notice on the next page, so the list page is
                // loaded to read it.
                Assert.Contains("class=\"notification success\"", AdminScreen.Get(client, "/UnitOfMeasure/List"));
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureInsert", "MeasureName", unit, "IsActive", "true");
                // The same unit name a second time must produce an error notice; the unit is then
                // deleted by its name.
                Assert.Contains("class=\"notification error\"", AdminScreen.Get(client, "/UnitOfMeasure/List"));
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureDelete", "id", AdminScreen.IdOfRow(AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureList", "size", "1000"), "\"MeasureName\":\"" + unit + "\""));
            }
        }

        [Fact]
        public void WaybillTypeIsCreatedOnceAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"waybilltype-grid\"", AdminScreen.Get(client, "/WaybillType/List"));
                AdminScreen.Get(client, "/WaybillType/Create");
                var name = "Waybill" + DateTime.UtcNow.Ticks;
                Assert.Contains(Saved, AdminScreen.Post(client, "/WaybillType/Create", "WaybillTypeName", name, "save", ""));
                // A second create with the same name must show the form again with a validation
                // summary.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/WaybillType/Create", "WaybillTypeName", name, "save", ""));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/WaybillType/WaybillTypeDataList", "WaybillTypeName", name), "\"WaybillTypeName\":\"" + name + "\"");
                AdminScreen.Get(client, "/WaybillType/Edit/" + id);
                Assert.Contains(Saved, AdminScreen.Post(client, "/WaybillType/Edit", "Id", id, "WaybillTypeName", name + "E", "save", ""));
                Assert.Contains("\"WaybillTypeName\":\"" + name + "E\"", AdminScreen.Post(client, "/WaybillType/WaybillTypeDataList", "WaybillTypeName", name));
            }
        }

        /// <summary>
        /// Creates a toll-fee parameter under the given name and returns its id from the parameter
        /// list, failing the test if the create does not redirect.
        /// </summary>
        private static string NewParameter(System.Net.Http.HttpClient client, string name)
        {
            Assert.Contains(Saved, AdminScreen.Post(client, "/Formula/ParameterCreate", "FormulaParameterName", name, "SqlFunctionName", "PRM_TOLL_FEE",
                "SqlFunctionParameterNames", "@transportVehicleId, @dateFrom, @dateTo", "Description", "Köprü ve otoyol", "save", ""));
            // The whole list, up to 1000 rows, is read because this list is not filtered by name.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/Formula/FormulaParameterList", "size", "1000"), "\"FormulaParameterName\":\"" + name + "\"");
        }
    }
}
