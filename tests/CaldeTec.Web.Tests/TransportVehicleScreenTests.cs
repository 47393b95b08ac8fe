/*
 * Drives the vehicle screens end to end over HTTP with an administrator client: vehicles and their
 * account transfer, vehicle expenses and fuel purchases, daily out-of-service entries, wages,
 * trailers and clearances. Each test makes its own records, named with a suffix taken from the
 * current tick count, and looks up their ids from grid responses. It then checks what the list,
 * detail, edit, export and delete endpoints return. NewVehicle builds a vehicle with fresh lookups
 * that the other tests reuse, and NewManager builds a restricted second user to test export
 * filtering.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The vehicle screens over HTTP: vehicles with their expenses and fuel purchases, daily
    /// out-of-service, wages, trailers
    /// </summary>
    public class TransportVehicleScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Marker text that a page shows after a successful save; every Create and Edit post below
        /// is checked for it.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        /// <summary>
        /// One long scenario, because each step needs the vehicle from the step before. The vehicle
        /// id changes midway when the vehicle moves to another account.
        /// </summary>
        [Fact]
        public void VehicleIsCreatedShownEditedExportedMovedToAnotherAccountAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"exportExcelTemplate\"", AdminScreen.Get(client, "/TransportVehicle/List"));
                Assert.Contains("data-parent=\"VehicleBrandId\"", AdminScreen.Get(client, "/TransportVehicle/Create"));
                // The plate ends in the last five digits of the tick count with no padding, so
                // ticks ending 0000042 give "34V42". It also names the brand and model, so their
                // rows can be found again.
                var plate = "34V" + DateTime.UtcNow.Ticks % 100000;
                // The insert asks for page 1 with up to 1000 rows, and the new brand's id is read
                // from the row carrying its exact BrandName.
                var brand = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandInsert", "BrandName", plate, "page", "1", "size", "1000"), "\"BrandName\":\"" + plate + "\"");
                // The model hangs under the new brand through the query string. Its name, plate
                // plus "M", is what the detail page check below looks for.
                var model = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandModelInsert?vehicleBrandId=" + brand, "ModelName", plate + "M", "MaxLoadingCapacity", "20"), plate + "M");
                // The brand, model and insurance end date are passed as extra fields and joined
                // into the create form NewVehicle posts.
                var vehicle = NewVehicle(client, plate, "VehicleBrandId", brand, "VehicleBrandModelId", model, "TrafficInsuranceEndDate", "2030-06-01");
                var row = AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate);
                // NewVehicle names every lookup "Vehicle" plus ticks, so each of these four
                // display names must be that word followed by digits.
                foreach (var name in new[] { "TransportVehicleTypeName", "TransportVehicleBoxTypeName", "TransportVehicleStatusName", "VehicleOwnershipDescription" })
                    Assert.Matches("\"" + name + "\":\"Vehicle\\d+\"", row);
                // The driver is created with a fixed first name and the "Vehicle…" name as last
                // name, so the full name starts with both.
                Assert.Contains("\"DriverUserFullName\":\"Ali Vehicle", row);
                // Category id 1, which NewVehicle always sends, is shown with this label.
                Assert.Contains("\"TransportVehicleCategoryInfo\":\"K1 ( Kamyon )\"", row);
                Assert.Contains(plate + "M", AdminScreen.Get(client, "/TransportVehicle/Detail/" + vehicle));

                // Starts from the rendered edit form so that every field already saved is posted
                // back unchanged except the two set here.
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportVehicle/Edit/" + vehicle), "transportvehicle-edit");
                AdminScreen.Set(form, "VehicleKm", "1500");
                // Sets the served destinations to the registered warehouse, so the later account
                // move can use that warehouse id.
                AdminScreen.Set(form, "SelectedTransportDestinationIds", form.Find(f => f.Key == "SelectedRegisteredWarehouseId").Value);
                // The edit action expects the "save" button field, just as the create posts send
                // it.
                form.Add(new System.Collections.Generic.KeyValuePair<string, string>("save", ""));
                Assert.Contains(Saved, client.PostAsync("/TransportVehicle/Edit", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
                row = AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate);
                Assert.Contains("\"VehicleKm\":1500", row);
                // The date comes back in the "\/Date(…)" JSON form, so only its prefix is checked,
                // not the day.
                Assert.Contains("\"TrafficInsuranceEndDate\":\"\\/Date(", row);

                // Posting the list form with "exportexcel-all" returns a workbook instead of a
                // page, filtered by the plate.
                var export = client.PostAsync("/TransportVehicle/List", new FormUrlEncodedContent(new[] { Pair("SearchVehiclePlateNumber", plate), Pair("exportexcel-all", "") })).Result;
                Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", export.Content.Headers.ContentType.MediaType);
                // a warehouse manager posting no loading points exports only the vehicles of the manager's own
                var own = "Manager" + DateTime.UtcNow.Ticks;
                // The manager's only loading point is a brand-new destination, not the vehicle's,
                // so the manager's export must leave this plate out.
                using (var manager = NewManager(client, own, DestinationScreenTests.NewDestination(client, own, true, false)))
                using (var workbook = new OfficeOpenXml.ExcelPackage(manager.PostAsync("/TransportVehicle/List", new FormUrlEncodedContent(new[] { Pair("SearchVehiclePlateNumber", plate), Pair("exportexcel-all", "") })).Result.Content.ReadAsStreamAsync().Result))
                    Assert.DoesNotContain(workbook.Workbook.Worksheets[1].Cells, c => plate.Equals(c.Value));

                // A separate current account to move the vehicle to; its id is read from the "Id"
                // field of the insert response.
                var account = Regex.Match(AdminScreen.Post(client, "/CurrentAccount/InsertCurrentAccount", "Name", plate + "A", "NationalId", "11111111111", "Address1", "Adres"), "\"Id\":(\\d+)").Groups[1].Value;
                var warehouse = form.Find(f => f.Key == "SelectedRegisteredWarehouseId").Value;
                // Leave and entry on the same day.
                var changed = AdminScreen.Post(client, "/TransportVehicle/ChangeVehicleAccount", "vehicleId", vehicle, "accountId", account, "warehouseId", warehouse,
                    "leaveDate", DateTime.Today.ToString("yyyy-MM-dd"), "entryDate", DateTime.Today.ToString("yyyy-MM-dd"), "leaveReason", "Devir");
                Assert.Contains("\"success\":true", changed);
                // The move answers with a vehicle id, and later steps use it instead of the first
                // id.
                vehicle = Regex.Match(changed, "\"vehicleId\":(\\d+)").Groups[1].Value;
                // Filtering by both plate and new account must find the vehicle under that id. The
                // trailing comma stops a longer id from matching.
                Assert.Contains("\"Id\":" + vehicle + ",", AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate, "SearchCurrentAccountId", account));

                // Deleting a vehicle takes a leave date and reason along with the id.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportVehicle/DeleteItem", "id", vehicle, "VehicleLeaveDate", DateTime.Today.ToString("yyyy-MM-dd"), "LeaveReason", "Satıldı"));
                Assert.DoesNotContain(plate, AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate));
            }
        }

        /// <summary>
        /// The empty template the list screen offers must be accepted back by the template import.
        /// </summary>
        [Fact]
        public void VehicleTemplateIsExportedAndImportedBack()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The "exportExcelTemplate" button field makes the list post return the template's
                // bytes.
                var template = client.PostAsync("/TransportVehicle/List", new FormUrlEncodedContent(new[] { Pair("exportExcelTemplate", "") })).Result.Content.ReadAsByteArrayAsync().Result;
                var upload = new MultipartFormDataContent();
                upload.Add(new ByteArrayContent(template), "file", "vehicles.xlsx");
                // The upload answers with JSON whose "documentId" the import refers to.
                var document = Regex.Match(client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
                // Lowercased, so the check does not depend on how the key and value are cased.
                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/TransportVehicle/InsertFromTemplate", "documentId", document).ToLowerInvariant());
            }
        }

        /// <summary>
        /// The expense and the fuel purchase are found again by the plate, written into their
        /// comment and station name.
        /// </summary>
        [Fact]
        public void VehicleExpenseAndFuelPurchaseAreRecordedListedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var plate = "34E" + DateTime.UtcNow.Ticks % 100000;
                var vehicle = NewVehicle(client, plate);
                // The expense type comes from the order screen tests' helper and is named plate
                // plus "X".
                var expenseType = TransportOrderScreenTests.NewExpenseType(client, plate + "X");
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportVehicleExpense/TransportVehicleExpenseInsert", "TransportVehicleId", vehicle, "ExpenseTypeId", expenseType,
                    "ExpenseDate", DateTime.Today.ToString("yyyy-MM-dd"), "ExpenseAmount", "125", "Comment", plate));
                // The expense row is picked out by its comment, which is the plate.
                var expense = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleExpense/TransportVehicleExpenseList", "transportVehicleId", vehicle), plate);
                AdminScreen.Post(client, "/TransportVehicleExpense/TransportVehicleExpenseDelete", "id", expense, "transportVehicleId", vehicle);
                // After the delete, the vehicle's expense list no longer contains the plate.
                Assert.DoesNotContain(plate, AdminScreen.Post(client, "/TransportVehicleExpense/TransportVehicleExpenseList", "transportVehicleId", vehicle));

                // The fuel purchase screen marks the department name as required.
                Assert.Contains("name=\"DepartmentName\" required", AdminScreen.Get(client, "/FuelPurchase/Index?transportVehicleId=" + vehicle));
                // NewTown returns an array, and its element at index 1 is sent as the station's
                // province id.
                var city = DirectoryScreenTests.NewTown(client)[1];
                // The amounts agree: 40 per unit times 100 units is 4000.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/FuelPurchase/InsertFuelPurchase", "TransportVehicleId", vehicle, "FuelProviderId", "1", "StationProvinceId", city,
                    "TransactionDate", DateTime.Today.ToString("yyyy-MM-dd"), "StationName", plate, "FuelName", "Motorin", "UnitPrice", "40", "Volume", "100", "TotalAmount", "4000",
                    "DepartmentCode", "D1", "DepartmentName", "Merkez"));
                // The vehicle's fuel list shows the station named after the plate.
                Assert.Contains("\"StationName\":\"" + plate + "\"", AdminScreen.Post(client, "/FuelPurchase/FuelPurchaseListByVehicleId", "transportVehicleId", vehicle));
            }
        }

        /// <summary>
        /// Uses a status with IsWorking false, the kind a day out of service is recorded with.
        /// </summary>
        [Fact]
        public void DailyOutOfServiceIsRecordedListedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The out-of-service page posts its form to the insert action tried below.
                Assert.Contains("action=\"/TransportVehicle/DailyOutOfServiceInsert\"", AdminScreen.Get(client, "/TransportVehicle/DailyOutOfService"));
                var plate = "34D" + DateTime.UtcNow.Ticks % 100000;
                var vehicle = NewVehicle(client, plate);
                // The status is named after the plate, so its list row and the out-of-service row
                // can be matched by that name.
                var status = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusInsert", "TransportVehicleStatusName", plate, "IsWorking", "false", "page", "1", "size", "1000"), plate);
                // This insert answers with "Result", not "success" as the other inserts do.
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportVehicle/DailyOutOfServiceInsert", "TransportVehicleId", vehicle, "TransportVehicleStatusId", status,
                    "NonWorkingDate", DateTime.Today.ToString("yyyy-MM-dd"), "Comment", plate));
                var list = AdminScreen.Post(client, "/TransportVehicle/DailyOutOfServiceList", "SearchTransportVehicleId", vehicle);
                // These three fields must appear next to each other in this order: the plate, then
                // the vehicle's account and loading destination, both named "Vehicle" plus digits
                // by NewVehicle.
                Assert.Matches("\"TransportVehicleInfo\":\"" + plate + "\",\"TransportVehicleCariInfo\":\"Vehicle\\d+\",\"LoadingDestinationBelongsTo\":\"Vehicle\\d+\"", list);
                Assert.Contains("\"TransportVehicleStatusName\":\"" + plate + "\"", list);
                // The entry's id is found by its comment, which is the plate.
                var id = AdminScreen.IdOfRow(list, "\"Comment\":\"" + plate + "\"");
                AdminScreen.Post(client, "/TransportVehicle/DailyOutOfServiceDelete", "id", id);
                Assert.DoesNotContain("\"Comment\":\"" + plate + "\"", AdminScreen.Post(client, "/TransportVehicle/DailyOutOfServiceList", "SearchTransportVehicleId", vehicle));
            }
        }

        /// <summary>
        /// Wages are kept per vehicle and effective date. The test uses three dates: today,
        /// tomorrow and the day after.
        /// </summary>
        [Fact]
        public void WageOfAVehicleIsCreatedOnceEditedExportedImportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("action=\"/TransportVehicleWage/InsertFromTemplate\"", AdminScreen.Get(client, "/TransportVehicleWage/List"));
                var plate = "34W" + DateTime.UtcNow.Ticks % 100000;
                var vehicle = NewVehicle(client, plate);
                var date = DateTime.Today.ToString("yyyy-MM-dd");
                // The first wage for today is saved.
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleWage/Create", "TransportVehicleId", vehicle, "EffectiveDate", date, "Wage", "30000", "save", ""));
                // A second wage for the same vehicle and date is refused with a validation
                // summary.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/TransportVehicleWage/Create", "TransportVehicleId", vehicle, "EffectiveDate", date, "Wage", "31000", "save", ""));
                // An empty effective date shows this resource key as the message.
                Assert.Contains("Web.TransportVehicleWage.Fields.EffectiveDate.Required", AdminScreen.Post(client, "/TransportVehicleWage/Create", "TransportVehicleId", vehicle, "EffectiveDate", "", "Wage", "31000", "save", ""));
                // The id of today's wage, which is the only row at this point.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleWage/TransportVehicleWageList", "SearchVehiclePlateNumber", plate), "\"TransportVehiclePlate\":\"" + plate + "\"");
                Assert.Contains("name=\"save-new\"", AdminScreen.Get(client, "/TransportVehicleWage/Edit/" + id));
                // a second wage of the vehicle on another effective date leaves the first one editable
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleWage/Create", "TransportVehicleId", vehicle, "EffectiveDate", DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), "Wage", "31000", "save", ""));
                // Editing today's wage to 32000 keeps its date and id.
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleWage/Edit", "Id", id, "TransportVehicleId", vehicle, "EffectiveDate", date, "Wage", "32000", "save", ""));
                Assert.Contains("\"Wage\":32000", AdminScreen.Post(client, "/TransportVehicleWage/TransportVehicleWageList", "SearchVehiclePlateNumber", plate));
                var export = client.PostAsync("/TransportVehicleWage/List", new FormUrlEncodedContent(new[] { Pair("SearchVehiclePlateNumber", plate), Pair("exportexcel-all", "") })).Result;
                Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", export.Content.Headers.ContentType.MediaType);
                // Reads the text of the first numbered option of the RegionId select on the create
                // page. The text is HTML-decoded so that encoded characters match what the import
                // expects.
                var region = WebUtility.HtmlDecode(Regex.Match(AdminScreen.Get(client, "/TransportVehicleWage/Create"), "name=\"RegionId\".*?<option value=\"\\d+\">([^<]+)<", RegexOptions.Singleline).Groups[1].Value);
                // The vehicle's type name as the vehicle list shows it, for the template row.
                var type = Regex.Match(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate), "\"TransportVehicleTypeName\":\"([^\"]+)\"").Groups[1].Value;
                var template = client.PostAsync("/TransportVehicleWage/List", new FormUrlEncodedContent(new[] { Pair("exportExcelTemplate", "") })).Result.Content.ReadAsStreamAsync().Result;
                using (var workbook = new OfficeOpenXml.ExcelPackage(template))
                {
                    // One data row for tomorrow, a date neither existing wage uses, so the import
                    // adds a third wage rather than clashing.
                    var row = new[] { region, plate, type, "Kamyon", "33000", DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") };
                    for (var i = 0; i < row.Length; i++)
                        workbook.Workbook.Worksheets[1].Cells[2, i + 1].Value = row[i];
                    // The edited workbook is uploaded, and the import must report success with an
                    // empty message.
                    Assert.Contains("\"Success\":true,\"Message\":\"\"", AdminScreen.Post(client, "/TransportVehicleWage/InsertFromTemplate", "documentId", CustomerScreenTests.UploadWorkbook(client, workbook.GetAsByteArray())));
                }
                // The imported 33000 wage is listed for the plate.
                Assert.Contains("\"Wage\":33000", AdminScreen.Post(client, "/TransportVehicleWage/TransportVehicleWageList", "SearchVehiclePlateNumber", plate));
                // Deletes only today's wage, so the absence of 32000 below shows that this one row
                // is gone.
                AdminScreen.Post(client, "/TransportVehicleWage/TransportVehicleWageDelete", "id", id);
                Assert.DoesNotContain("\"Wage\":32000", AdminScreen.Post(client, "/TransportVehicleWage/TransportVehicleWageList", "SearchVehiclePlateNumber", plate));
            }
        }

        /// <summary>
        /// A trailer with its own new brand, model, type, destination and ownership status. Its
        /// plate must be unique, and its detail page links its expense grid.
        /// </summary>
        [Fact]
        public void TrailerIsCreatedOnceShownWithItsExpensesEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The create page offers "save-new" and a brand-dependent model list.
                var create = AdminScreen.Get(client, "/Trailer/Create");
                Assert.Contains("name=\"save-new\"", create);
                Assert.Contains("data-parent=\"BrandId\"", create);
                var plate = "34T" + DateTime.UtcNow.Ticks % 100000;
                var brand = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandInsert", "BrandName", plate, "page", "1", "size", "1000"), "\"BrandName\":\"" + plate + "\"");
                var model = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Vehicle/VehicleBrandModelInsert?vehicleBrandId=" + brand, "ModelName", plate + "M", "MaxLoadingCapacity", "20"), plate + "M");
                // The trailer type's name, plate plus "T", is what the list check below expects.
                var type = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TrailerType/TrailerTypeInsert", "TrailerTypeName", plate + "T", "Description", "Tenteli", "page", "1", "size", "1000"), plate + "T");
                var destination = DestinationScreenTests.NewDestination(client, "Trailer" + DateTime.UtcNow.Ticks, true, false);
                // The ownership status is created by name and its id is looked up from the data
                // list afterwards, because the create response is not read.
                AdminScreen.Post(client, "/TransportVehicle/CreateVehicleOwnershipStatus", "VehicleOwnershipType", plate, "save", "");
                var ownership = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/VehicleOwnershipStatusDataList", "page", "1", "size", "1000"), plate);
                // This field set is posted twice for create and once more for edit, with Id and
                // TrailerCode joined in front.
                var fields = new[] { "PlateNumber", plate, "OwnerCompanyId", "1", "TransportDestinationId", destination, "VehicleOwnershipId", ownership, "TrailerLicenseOwnershipId", "1",
                    "ModelYear", "2019", "IsActive", "true", "BrandId", brand, "VehicleModelId", model, "TrailerTypeId", type, "save", "" };
                // The first create is saved.
                Assert.Contains(Saved, AdminScreen.Post(client, "/Trailer/Create", fields));
                // The identical second post is refused because the plate already exists.
                Assert.Contains("Web.Trailers.Fields.PlateNumber.Exists", AdminScreen.Post(client, "/Trailer/Create", fields));
                var list = AdminScreen.Post(client, "/Trailer/TrailerList", "SearchPlateNumber", plate);
                Assert.Contains("\"BrandName\":\"" + plate + "\"", list);
                Assert.Contains("\"TrailerTypeName\":\"" + plate + "T\"", list);
                // The trailing comma keeps a longer model id from matching.
                Assert.Contains("\"VehicleModelId\":" + model + ",", list);
                var id = AdminScreen.IdOfRow(list, "\"PlateNumber\":\"" + plate + "\"");
                // The detail page links the annual-fee expense grid. The "&amp;" is how the query
                // separator appears in the HTML.
                Assert.Contains("data-grid=\"/TransportVehicleExpense/TrailerExpenseList?trailerId=" + id + "&amp;isAnnualFee=True\"", AdminScreen.Get(client, "/Trailer/Detail/" + id));
                // Also requests the grid of expenses that are not annual fees. Its response is not
                // inspected.
                AdminScreen.Post(client, "/TransportVehicleExpense/TrailerExpenseList", "trailerId", id, "isAnnualFee", "false");
                // Edit reposts every create field plus the Id and a trailer code.
                Assert.Contains(Saved, AdminScreen.Post(client, "/Trailer/Edit", DestinationScreenTests.Join(new[] { "Id", id, "TrailerCode", "D-1" }, fields)));
                Assert.Contains("\"TrailerCode\":\"D-1\"", AdminScreen.Post(client, "/Trailer/TrailerList", "SearchPlateNumber", plate));
                var export = client.PostAsync("/Trailer/List", new FormUrlEncodedContent(new[] { Pair("SearchPlateNumber", plate), Pair("exportexcel-all", "") })).Result;
                Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", export.Content.Headers.ContentType.MediaType);
                AdminScreen.Post(client, "/Trailer/TrailerDelete", "id", id);
                // After deleting, the plate search no longer returns the trailer.
                Assert.DoesNotContain(plate, AdminScreen.Post(client, "/Trailer/TrailerList", "SearchPlateNumber", plate));
            }
        }

        /// <summary>
        /// A clearance only gets its calculated state after the scheduled calculation task runs.
        /// The test starts that task itself instead of waiting for the schedule.
        /// </summary>
        [Fact]
        public void ClearanceIsQueuedCalculatedShownApprovedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"save-new\"", AdminScreen.Get(client, "/TransportVehicleClearance/Create"));
                var plate = "34C" + DateTime.UtcNow.Ticks % 100000;
                var vehicle = NewVehicle(client, plate);
                // The clearance covers the last 30 days up to today.
                var from = DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd");
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportVehicleClearance/Create", "CompanyId", "1", "TransportVehicleId", vehicle, "ClearanceFromDate", from,
                    "ClearanceToDate", DateTime.Today.ToString("yyyy-MM-dd"), "ClearanceDescription", plate, "save", ""));
                // The clearance row is found by its description, which is the plate.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceList", "SearchVehicleId", vehicle), "\"ClearanceDescription\":\"" + plate + "\"");
                // The detail page links the balance grid of this clearance.
                Assert.Contains("data-grid=\"/TransportVehicleClearance/TransportVehicleClearanceBalanceList?clearanceId=" + id + "\"", AdminScreen.Get(client, "/TransportVehicleClearance/Detail/" + id));
                // The calculation task is found by its name among up to 50 scheduled tasks.
                var task = AdminScreen.IdOfRow(AdminScreen.Post(client, "/ScheduleTask/TaskList", "size", "50"), "\"Name\":\"Calculate transport vehicle clearances\"");
                // Waits for the run request to return before reading the list.
                client.GetAsync("/ScheduleTask/RunNow/" + task).Wait();
                var calculated = AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceList", "SearchVehicleId", vehicle);
                // "[^}]*" keeps the match inside the same JSON row, so status 2 must belong to
                // this clearance.
                Assert.Matches("\"ClearanceDescription\":\"" + plate + "\"[^}]*\"ClearanceStatus\":2", calculated);
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportVehicleClearance/ApproveSelected", "selectedIds", id));
                Assert.Contains("\"IsApproved\":true", AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceList", "SearchVehicleId", vehicle));
                // The new vehicle has no orders, so the clearance's order list is empty.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceOrdersList", "id", id));
                // Its balance list is empty as well.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceBalanceList", "clearanceId", id));
                // Lowercased, so the check does not depend on the casing of the delete response.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportVehicleClearance/DeleteItem", "id", id).ToLowerInvariant());
                Assert.DoesNotContain(plate, AdminScreen.Post(client, "/TransportVehicleClearance/TransportVehicleClearanceList", "SearchVehicleId", vehicle));
            }
        }

        /// <summary>
        /// The pair of a form field
        /// </summary>
        internal static System.Collections.Generic.KeyValuePair<string, string> Pair(string name, string value)
        {
            // Form posts here are built from lists of these name–value pairs.
            return new System.Collections.Generic.KeyValuePair<string, string>(name, value);
        }

        /// <summary>
        /// A warehouse manager of the administrator's company, signed in, whose only loading point is the one given and
        /// whose only rights besides system access are the vehicles' (a new role)
        /// </summary>
        internal static HttpClient NewManager(HttpClient admin, string name, string loadingPoint)
        {
            // Starts from the rendered role form so that its other fields are posted back as
            // rendered.
            var role = AdminScreen.FormOf(AdminScreen.Get(admin, "/UserManagement/RoleCreate"), "role-form");
            AdminScreen.Set(role, "Name", name);
            AdminScreen.Set(role, "SystemName", name);
            // Name and system name are the same unique value, so the role can be found in the list
            // below.
            admin.PostAsync("/UserManagement/RoleCreate", new FormUrlEncodedContent(role)).Wait();
            // The new role's id, read from up to 100 roles in its list row.
            var roleId = AdminScreen.IdOfRow(AdminScreen.Post(admin, "/UserManagement/RoleList", "page", "1", "size", "100"), "\"Name\":\"" + name + "\"");
            var acl = AdminScreen.FormOf(AdminScreen.Get(admin, "/UserManagement/Acl"), "acl-form");
            // Adds one checked permission for the new role to the ACL form posted back.
            acl.Add(Pair("allow_" + roleId, "ManageTransportVehicles"));
            admin.PostAsync("/UserManagement/Acl", new FormUrlEncodedContent(acl)).Wait();

            // Lowercasing the unique name gives an email unique to this run, which is also the
            // login for the returned client.
            var email = name.ToLowerInvariant() + "@caldetec.local";
            var html = AdminScreen.Get(admin, "/UserManagement/Create");
            var user = AdminScreen.FormOf(html, "user-form");
            // Set gives the role field this role's id. The Add below appends a second value, so
            // the user gets both this role and the warehouse manager role.
            AdminScreen.Set(user, "SelectedUserRoleIds", roleId);
            // The warehouse manager role's id is taken from the option with that exact text on the
            // create page.
            user.Add(Pair("SelectedUserRoleIds", Regex.Match(html, "<option value=\"(\\d+)\">WarehouseManager<").Groups[1].Value));
            AdminScreen.Set(user, "CompanyId", "1");
            // Limits the user to the one loading point passed in.
            AdminScreen.Set(user, "AuthorizedTransportDestinationIds", loadingPoint);
            AdminScreen.Set(user, "Email", email);
            AdminScreen.Set(user, "FirstName", "depo");
            AdminScreen.Set(user, "LastName", name);
            AdminScreen.Set(user, "MobilePhone", "5321234567");
            AdminScreen.Set(user, "FormattedMobilePhone", "5321234567");
            AdminScreen.Set(user, "Password", "Secret123");
            AdminScreen.Set(user, "save", "");
            // A successful create redirects to the user list. Any other answer, such as a form
            // shown again with errors, fails here.
            Assert.Equal("/UserManagement/List", admin.PostAsync("/UserManagement/Create", new FormUrlEncodedContent(user)).Result.Headers.Location?.OriginalString);
            // Signs in as the new user with the password set above and hands that client to the
            // caller.
            return AdminScreen.SignedIn(email, "Secret123");
        }

        /// <summary>
        /// A new vehicle made through its form, with a new loading destination, type, box type, driver, current account,
        /// ownership, toll type and status, and the more fields given; returns its id
        /// </summary>
        internal static string NewVehicle(HttpClient client, string plate, params string[] more)
        {
            // One unique name for every lookup made below, which is why list responses show them
            // as "Vehicle" plus digits.
            var name = "Vehicle" + DateTime.UtcNow.Ticks;
            // The new destination serves as both the registered warehouse and the only served
            // destination.
            var destination = DestinationScreenTests.NewDestination(client, name, true, false);
            var type = VehicleScreenTests.NewVehicleType(client, name);
            // The box type belongs to the new vehicle type through the query string.
            var box = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeInsert?transportVehicleTypeId=" + type, "BoxType", name, "IsActive", "true"), name);
            // The tick count is cut to at most 11 digits and zero-padded to exactly 11, so a
            // remainder of 42 gives "00000000042".
            var driver = Regex.Match(AdminScreen.Post(client, "/UserManagement/InsertDriverUser", "IDNumber", (DateTime.UtcNow.Ticks % 100000000000).ToString("00000000000"), "FirstName", "Ali",
                "LastName", name, "MobilePhone", "5551234567"), "\"userId\":(\\d+)").Groups[1].Value;
            var account = Regex.Match(AdminScreen.Post(client, "/CurrentAccount/InsertCurrentAccount", "Name", name, "NationalId", "11111111111", "Address1", "Adres"), "\"Id\":(\\d+)").Groups[1].Value;
            // The ownership status is created by name and its id is looked up from the data list
            // afterwards, because the create response is not read.
            AdminScreen.Post(client, "/TransportVehicle/CreateVehicleOwnershipStatus", "VehicleOwnershipType", name, "save", "");
            var ownership = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/VehicleOwnershipStatusDataList", "page", "1", "size", "1000"), name);
            AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataInsert", "OwnershipTypeName", name, "IsExisting", "true");
            // One ownership type is used for the chassis, air conditioning and lift.
            var part = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleOwnershipType/TransportVehicleOwnershipTypeDataList", "SearchName", name), name);
            AdminScreen.Post(client, "/TransportVehicleTollType/Create", "TollTypeName", name, "save", "");
            var toll = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleTollType/TransportVehicleTollTypeDataList", "SearchName", name), name);
            // A status with IsWorking true, unlike the one used for days out of service.
            var status = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicleStatus/TransportVehicleStatusInsert", "TransportVehicleStatusName", name, "IsWorking", "true", "page", "1", "size", "1000"), name);

            // The caller's extra fields are joined in first, ahead of the fixed vehicle fields.
            var created = AdminScreen.Post(client, "/TransportVehicle/Create", DestinationScreenTests.Join(more, "VehiclePlateNumber", plate, "TransportVehicleTypeId", type, "TransportVehicleBoxTypeId", box,
                "TransportVehicleCategoryId", "1", "TransportVehicleClassId", "1", "TransportVehicleFuelTypeId", "1", "TransportVehicleLicenseOwnerId", "1", "TransportVehicleStatusId", status,
                "DriverUserId", driver, "CurrentAccountModel.Id", account, "SelectedRegisteredWarehouseId", destination, "SelectedTransportDestinationIds", destination,
                "VehicleOwnershipId", ownership, "ChassisOwnershipTypeId", part, "AirConOwnershipTypeId", part, "LiftOwnershipTypeId", part, "TollTypeId", toll,
                "ModelYear", "2020", "VehicleKm", "1000", "VehicleEntryDate", DateTime.Today.ToString("yyyy-MM-dd"), "IsActive", "true", "save", ""));
            // On failure, the message is up to 2000 characters after the validation summary, so
            // the rejected fields show in the test output.
            Assert.True(created.Contains(Saved), Regex.Match(created, "validation-summary.{0,2000}", RegexOptions.Singleline).Value);
            // The form answers with a page, not an id, so the id is read from the list row whose
            // plate matches exactly.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate), "\"VehiclePlateNumber\":\"" + plate + "\"");
        }
    }
}
