/*
 * Drives the transport order screens end to end as the seeded administrator, building every
 * fixture through the same forms and grid endpoints a user would post to, using AdminScreen and
 * helpers from the other screen tests. NewOrder chains the most steps. It opens a temporary
 * transport request, creates loading and unloading destinations with a rate card and a material
 * between them, and adds a vehicle type and box type. It then submits the order form and finds the
 * new order's id in the order list by its description. Names carry UTC clock ticks so that lookups
 * by name, plate or description hit only the rows made by this run.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The transport order screens over HTTP: orders with their destinations and materials, vehicle
    /// assignment (queued for UETDS), print pages and PDF, expenses, cancelling, standard expenses and return loads
    /// </summary>
    public class TransportOrderScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The saved-message text is the one DirectoryScreenTests defines, so every create and edit
        /// here checks for the same marker.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        /// <summary>
        /// The seeded country, city and town ids: Türkiye, İstanbul (city code 34), Kadıköy (town code 3401), codes of
        /// the size UETDS takes
        /// </summary>
        private static readonly string[] SeededTown = { "1", "1", "1" };

        /// <summary>
        /// Carries one order through its life in a fixed sequence: vehicle assignment comes before
        /// the UETDS task run, the attachments and the print pages, and cancelling comes last.
        /// </summary>
        [Fact]
        public void OrderIsCreatedGivenAVehicleNotifiedToUetdsDocumentedPrintedAndCancelled()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Order" + DateTime.UtcNow.Ticks;
                // Only this test passes SeededTown; the other tests leave the destinations' town
                // to NewDestination's default.
                var order = NewOrder(client, name, SeededTown);
                var detail = AdminScreen.Get(client, "/TransportOrder/Detail/" + order);
                // The detail page must carry the vehicle form, the UETDS grid filtered to this
                // order and the attachment approval endpoint used further down.
                Assert.Contains("action=\"/TransportOrder/InsertTransportOrderVehicle\"", detail);
                Assert.Contains("data-grid=\"/UETDSTransportNotification/TransportOrderUETDSTransportNotificationList?transportOrderId=" + order + "\"", detail);
                Assert.Contains("data-update=\"/TransportOrder/ProcessTransportOrderAttachmentUpload\"", detail);
                // The plate is 34O followed by up to five tick digits; for example, ticks ending
                // in 123456 give 34O23456.
                var plate = "34O" + DateTime.UtcNow.Ticks % 100000;
                AssignNewVehicle(client, order, plate, name);
                Assert.Contains("\"TransportVehiclePlateNumber\":\"" + plate + "\"", AdminScreen.Post(client, "/TransportOrder/TransportOrderVehicleList", "transportOrderId", order));
                // the vehicle feed gives the vehicles of another company (1, the administrator's) to the administrator alone
                Assert.Contains(plate, AdminScreen.Post(client, "/TransportOrder/GetAllTransportVehicles", "companyId", "1"));
                // A newly registered company's user asks for company 1's vehicles and must not get
                // the new plate.
                string email;
                using (var other = AdminScreen.Register(out email))
                    Assert.DoesNotContain(plate, AdminScreen.Post(other, "/TransportOrder/GetAllTransportVehicles", "companyId", "1"));

                // The seeded UETDS task is started at once through RunNow instead of waiting for
                // its schedule; its grid is read with only a size of 50 posted.
                var task = AdminScreen.IdOfRow(AdminScreen.Post(client, "/ScheduleTask/TaskList", "size", "50"), "\"Name\":\"Send UETDS notifications\"");
                client.GetAsync("/ScheduleTask/RunNow/" + task).Wait();
                // The run must have produced a notification for this order with the result message
                // Trip added.; its detail page must show 0 Load added. next to a positive number.
                var notification = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UETDSTransportNotification/TransportOrderUETDSTransportNotificationList", "transportOrderId", order), "\"UETDSNotificationResultMessage\":\"Trip added.\"");
                Assert.Matches("<td>0 Load added.</td><td>[1-9][0-9]*</td>", AdminScreen.Get(client, "/UETDSTransportNotification/Detail/" + notification));

                var upload = new MultipartFormDataContent();
                upload.Add(new ByteArrayContent(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x0a }), "file", "waybill.pdf");
                // The document id is read straight from the upload JSON, and the same document
                // backs both attachment posts below.
                var document = Regex.Match(client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
                // The route is taken from the detail page's TransportOrderVehicleRouteId select
                // through CustomerScreenTests.FirstOption.
                var route = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/TransportOrder/Detail/" + order), "TransportOrderVehicleRouteId");
                // Both answers are lowercased before the check, so the success flag matches
                // whatever case its JSON uses.
                foreach (var description in new[] { name + "A", name }) // a second upload for the route and type replaces the first
                    Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportOrder/InsertTransportOrderAttachment", "TransportOrderId", order, "TransportOrderAttachmentTypeId", "10", "TransportOrderVehicleRouteId", route,
                        "DocumentId", document, "Description", description).ToLowerInvariant());
                var attachments = AdminScreen.Post(client, "/TransportOrder/TransportOrderAttachmentList", "transportOrderId", order);
                // A total of one row confirms the replacement, and that row is found by the later
                // description.
                Assert.Contains("\"Total\":1", attachments);
                var attachment = AdminScreen.IdOfRow(attachments, "\"Description\":\"" + name + "\"");
                // Approving posts approving=true with an empty reject message.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportOrder/ProcessTransportOrderAttachmentUpload", "Id", attachment, "approving", "true", "rejectMessage", ""));
                // The two alternatives accept the status name and the description in either order
                // within one row object.
                Assert.Matches("\"TransportOrderAttachmentStatusName\":\"Onaylandı\"[^}]*\"Description\":\"" + name + "\"|\"Description\":\"" + name + "\"[^}]*\"TransportOrderAttachmentStatusName\":\"Onaylandı\"",
                    AdminScreen.Post(client, "/TransportOrder/TransportOrderAttachmentList", "transportOrderId", order));
                // Deleting needs both the attachment id and the order id; afterwards the list must
                // no longer hold the description.
                AdminScreen.Post(client, "/TransportOrder/TransportOrderAttachmentDelete", "id", attachment, "transportOrderId", order);
                Assert.DoesNotContain("\"Description\":\"" + name + "\"", AdminScreen.Post(client, "/TransportOrder/TransportOrderAttachmentList", "transportOrderId", order));

                // the vehicle the server builds as markup is written as markup, not encoded
                Assert.Contains("<span style='color:#4dae51'>" + plate + "</span><br />", AdminScreen.Get(client, "/TransportOrder/PrintTransportOrder/" + order));
                Assert.Contains(name, AdminScreen.Get(client, "/TransportOrder/PrintTransportOrderForDriver/" + order));
                Assert.Contains(plate, AdminScreen.Get(client, "/TransportOrder/DisplayWaybill/" + order));
                // This page is addressed by the order number read from the detail page, not by the
                // id, and must offer the vehicle field.
                Assert.Contains("name=\"TransportVehicleId\"", AdminScreen.Get(client, "/TransportOrder/UpdateAssignedTransportOrderVehicle?transportOrderNumber=" + Number(client, order)));
                var pdf = client.GetAsync("/TransportOrder/PdfTransportOrder/" + order).Result;
                // Only the first four bytes of the PDF answer are checked.
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf.Content.ReadAsByteArrayAsync().Result, 0, 4));

                Assert.Contains("\"result\":true", AdminScreen.Post(client, "/TransportOrder/TransportOrderCancel", "id", order).ToLowerInvariant());
                // The order list, filtered by the order's number, must show the cancelled status
                // name.
                Assert.Contains("\"TransportOrderStatusName\":\"İptal Edildi\"", AdminScreen.Post(client, "/TransportOrder/TransportOrderMyList", "SearchTransportOrderNumber", Number(client, order)));
            }
        }

        /// <summary>
        /// Covers editing through the full edit form, then an expense's insert, listing and delete
        /// on the same order.
        /// </summary>
        [Fact]
        public void OrderIsEditedAndItsExpenseRecordedListedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Edit" + DateTime.UtcNow.Ticks;
                var order = NewOrder(client, name);
                // The waybill page shows the loading destination's name, which NewOrder builds as
                // the name plus L.
                Assert.Contains(name + "L", AdminScreen.Get(client, "/TransportOrder/DisplayWaybill/" + order));
                var page = AdminScreen.Get(client, "/TransportOrder/Edit/" + order);
                var form = AdminScreen.FormOf(page, "transportorder-edit");
                // For each select that names a data-feed, its data-selected value is posted,
                // because FormOf reads only option tags present in the markup and posts nothing
                // for a select that renders none.
                foreach (Match feed in Regex.Matches(page, "<select name=\"([^\"]+)\" data-feed=\"[^\"]*\" data-selected=\"(\\d+)\""))
                    AdminScreen.Set(form, feed.Groups[1].Value, feed.Groups[2].Value);
                AdminScreen.Set(form, "Description", name + "E");
                // The save-continue button is posted, and the answer's body must hold the saved
                // marker.
                form.Add(TransportVehicleScreenTests.Pair("save-continue", ""));
                var saved = client.PostAsync("/TransportOrder/Edit", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                // On failure, the message gathers validation errors, list items, the page title,
                // notifications and exception lines from the answer.
                Assert.True(saved.Contains(Saved), string.Join(" ", Regex.Matches(saved, "(validation-error|<li|<title|notification|Exception\\]: )[^>]*>?[^<]+").Cast<Match>().Select(m => m.Value)));
                // A page size of 1000 keeps the edited order on the single page read.
                Assert.Contains("\"Description\":\"" + name + "E\"", AdminScreen.Post(client, "/TransportOrder/TransportOrderMyList", "size", "1000"));

                // The expense type is made for every role; the expense is dated today, has an
                // amount of 250 and carries the run's name as its comment, which the list lookup
                // then finds.
                var expenseType = NewExpenseType(client, name);
                Assert.Contains("\"isSucceded\":true", AdminScreen.Post(client, "/TransportOrder/TransportOrderExpenseInsert", "TransportOrderId", order, "ExpenseTypeId", expenseType,
                    "ExpenseDate", DateTime.Today.ToString("yyyy-MM-dd"), "ExpenseAmount", "250", "Comment", name));
                var expense = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportOrder/TransportOrderExpenseList", "transportOrderId", order), "\"Comment\":\"" + name + "\"");
                // Deleting takes the expense id and the order id; afterwards no expense row of the
                // order carries the name.
                AdminScreen.Post(client, "/TransportOrder/TransportOrderExpenseDelete", "id", expense, "transportOrderId", order);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportOrder/TransportOrderExpenseList", "transportOrderId", order));
            }
        }

        /// <summary>
        /// Plans a return load for one order's vehicle, then closes that order through the UETDS
        /// update and approve steps.
        /// </summary>
        [Fact]
        public void ReturnLoadIsPlannedWithTheVehicleAssignedAndTheOrderClosed()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Return" + DateTime.UtcNow.Ticks;
                var order = NewOrder(client, name);
                var plate = "34R" + DateTime.UtcNow.Ticks % 100000;
                var vehicle = AssignNewVehicle(client, order, plate, name);
                // A second order, suffixed B, is given its own vehicle before the plan pages are
                // read.
                AssignNewVehicle(client, NewOrder(client, name + "B"), "34B" + DateTime.UtcNow.Ticks % 100000, name + "B");

                Assert.Contains("data-grid=\"/TransportOrder/ReturnLoadPlanList\"", AdminScreen.Get(client, "/TransportOrder/ReturnLoadPlan"));
                // The plan list is filtered by vehicle; IdOfRow returns the Id of the plan row
                // holding that TransportVehicleId, not the vehicle's id.
                var plan = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportOrder/ReturnLoadPlanList", "SearchTransportVehicleId", vehicle), "\"TransportVehicleId\":" + vehicle);
                Assert.Contains(plate, AdminScreen.Get(client, "/TransportOrder/ReturnLoadPlanDetail/" + plan));
                var edit = AdminScreen.Get(client, "/TransportOrder/ReturnLoadPlanEdit/" + plan);
                var form = AdminScreen.FormOf(edit, "transportorder-returnloadplanedit");
                // The availability time is three days ahead at 10:00, in the yyyy-MM-ddTHH:mm
                // shape of a datetime-local field; the return order and return destination take
                // the first option the edit page offers.
                AdminScreen.Set(form, "AvailabilityDateTime", DateTime.Today.AddDays(3).ToString("yyyy-MM-ddT10:00"));
                AdminScreen.Set(form, "ReturnTransportOrderId", CustomerScreenTests.FirstOption(edit, "ReturnTransportOrderId"));
                AdminScreen.Set(form, "ReturnTransportDestinationId", CustomerScreenTests.FirstOption(edit, "ReturnTransportDestinationId"));
                form.Add(TransportVehicleScreenTests.Pair("save", ""));
                // The save answer is not read; the plan list must report ReturnLoadAssigned
                // afterwards.
                client.PostAsync("/TransportOrder/ReturnLoadPlanEdit", new FormUrlEncodedContent(form)).Wait();
                Assert.Contains("\"ReturnLoadAssigned\":true", AdminScreen.Post(client, "/TransportOrder/ReturnLoadPlanList", "SearchTransportVehicleId", vehicle));

                // The UETDS update with process type 2 must report success, then approve-and-close
                // must succeed, and the order list must show the closed status name.
                Assert.Contains("\"IsSuccess\":true", AdminScreen.Post(client, "/TransportOrder/TransportOrderUETDSUpdate", "id", order, "_processTypeId", "2"));
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportOrder/TransportOrderApproveAndClose", "id", order));
                Assert.Contains("\"TransportOrderStatusName\":\"Kapatıldı\"", AdminScreen.Post(client, "/TransportOrder/TransportOrderMyList", "SearchTransportOrderNumber", Number(client, order)));
                Assert.Contains("data-grid=\"/TransportOrder/FindReturnLoadList\"", AdminScreen.Get(client, "/TransportOrder/FindReturnLoad"));
            }
        }

        /// <summary>
        /// Creates a standard expense and shows that the form rejects a missing expense type and a
        /// second identical entry, then edits, exports and deletes the expense.
        /// </summary>
        [Fact]
        public void StandardExpenseIsCreatedOnceEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("action=\"/TransportOrder/InsertFromStandartExpenseTemplate\"", AdminScreen.Get(client, "/TransportOrder/StandartExpense"));
                var name = "Standard" + DateTime.UtcNow.Ticks;
                // The unloading destination is created under the loading one, giving the parent
                // and child pair the expense form posts.
                var loading = DestinationScreenTests.NewDestination(client, name + "L", true, true);
                var unloading = DestinationScreenTests.NewDestination(client, name + "U", false, true, loading);
                var type = VehicleScreenTests.NewVehicleType(client, name);
                var create = AdminScreen.Get(client, "/TransportOrder/CreateStandartExpense");
                // fields alternates names and values in the form AdminScreen.Post takes and ends
                // with the save button; validity runs from today for one year.
                var fields = new[] { "ParentTransportDestinationId", loading, "TransportDestinationId", unloading, "TransportVehicleTypeId", type, "TransportVehicleCategoryId", "1",
                    "ExpenseTypeId", NewExpenseType(client, name), "ExpenseAmount", "300", "ValidityStart", DateTime.Today.ToString("yyyy-MM-dd"), "ValidityEnd", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"), "save", "" };
                Assert.Contains("name=\"ExpenseTypeId\"", create);
                // The negative lookahead keeps the search inside the TransportDestinationId
                // select, which must list the loading destination as an option.
                Assert.Matches("(?s)name=\"TransportDestinationId\"((?!</select>).)*<option value=\"" + loading + "\"", create);
                // With ExpenseTypeId posted empty, the answer must show a field validation error
                // right after that select's closing tag.
                Assert.Matches("(?s)name=\"ExpenseTypeId\"((?!</select>).)*</select> <span class=\"field-validation-error\">", AdminScreen.Post(client, "/TransportOrder/CreateStandartExpense", DestinationScreenTests.Join(new[] { "ExpenseTypeId", "" }, fields)));
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportOrder/CreateStandartExpense", fields));
                // Posting the same fields again must answer the Exists resource key instead of
                // saving a second entry.
                Assert.Contains("Web.TransportOrderStandartExpense.Exists", AdminScreen.Post(client, "/TransportOrder/CreateStandartExpense", fields));
                // The row is found by the vehicle type's name, which is the run's unique name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportOrder/TransportOrderStandartExpenseList", "SearchTransportVehicleTypeId", type), "\"TransportVehicleTypeName\":\"" + name + "\"");
                Assert.Contains("name=\"save-new\"", AdminScreen.Get(client, "/TransportOrder/EditStandartExpense/" + id));
                // The edit posts the Id and a new amount of 350 together with the original fields,
                // and the list then shows 350.
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportOrder/EditStandartExpense", DestinationScreenTests.Join(new[] { "Id", id, "ExpenseAmount", "350" }, fields)));
                Assert.Contains("\"ExpenseAmount\":350", AdminScreen.Post(client, "/TransportOrder/TransportOrderStandartExpenseList", "SearchTransportVehicleTypeId", type));
                // The export filtered to this vehicle type must answer with the xlsx spreadsheet
                // content type.
                Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", FuelScreenTests.Export(client, "/TransportOrder/StandartExpense", "SearchTransportVehicleTypeId", type));
                AdminScreen.Post(client, "/TransportOrder/TransportOrderStandartExpenseDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportOrder/TransportOrderStandartExpenseList", "SearchTransportVehicleTypeId", type));
            }
        }

        /// <summary>
        /// A new expense type for every role, made through its form; returns its id
        /// </summary>
        internal static string NewExpenseType(HttpClient client, string name)
        {
            // Every option on the create page whose value is all digits is added as a
            // SelectedUserRoleIds pair, so the new type is tied to each of them.
            var page = AdminScreen.Get(client, "/ExpenseType/Create");
            var form = AdminScreen.FormOf(page, "expensetype-form");
            foreach (Match role in Regex.Matches(page, "<option value=\"(\\d+)\">"))
                form.Add(TransportVehicleScreenTests.Pair("SelectedUserRoleIds", role.Groups[1].Value));
            AdminScreen.Set(form, "ExpenseTypeName", name);
            form.Add(TransportVehicleScreenTests.Pair("save", ""));
            client.PostAsync("/ExpenseType/Create", new FormUrlEncodedContent(form)).Wait();
            // The id is read from the AllExpenseTypes JSON by the type's name; an empty string
            // means nothing matched.
            return Regex.Match(AdminScreen.Post(client, "/ExpenseType/AllExpenseTypes", "label", "", "selectedId", "0"), "\"id\":\"(\\d+)\",\"name\":\"" + name).Groups[1].Value;
        }

        /// <summary>
        /// Assigns a new vehicle to the order with a planned return load, through the order's vehicle form; returns the
        /// vehicle's id
        /// </summary>
        internal static string AssignNewVehicle(HttpClient client, string order, string plate, string name)
        {
            // A waybill type named after the run is created first and its answer is not checked;
            // WaybillTypeId below takes the first option of the detail page's select.
            AdminScreen.Post(client, "/WaybillType/Create", "WaybillTypeName", name, "save", "");
            var vehicle = TransportVehicleScreenTests.NewVehicle(client, plate);
            // The driver is the one the vehicle list reports for the plate, the waybill number is
            // the last six tick digits, and the leave KM is 1000.
            var assigned = AdminScreen.Post(client, "/TransportOrder/InsertTransportOrderVehicle", "TransportOrderId", order, "TransportVehicleId", vehicle, "DriverUserId",
                Regex.Match(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleList", "SearchVehiclePlateNumber", plate), "\"DriverUserId\":(\\d+)").Groups[1].Value,
                "WaybillTypeId", CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/TransportOrder/Detail/" + order), "WaybillTypeId"), "WaybillNumber", (DateTime.UtcNow.Ticks % 1000000).ToString(),
                "VehicleLeaveKM", "1000", "PlanReturnLoad", "true");
            // Success is signalled by errorMessage OK; otherwise the whole answer becomes the
            // failure message.
            Assert.True(assigned.Contains("\"errorMessage\":\"OK\""), assigned);
            return vehicle;
        }

        /// <summary>
        /// The number of the order, read from its detail page
        /// </summary>
        internal static string Number(HttpClient client, string order)
        {
            // The number is the span text after the TransportOrderNumber label; an empty string
            // comes back if the markup does not match.
            return Regex.Match(AdminScreen.Get(client, "/TransportOrder/Detail/" + order), "TransportOrderNumber\">[^<]*</label> <span>([^<]*)").Groups[1].Value;
        }

        /// <summary>
        /// A new order made through its form: a loading warehouse, an unloading destination under it with a rate card,
        /// and a material carried between them; returns its id
        /// </summary>
        internal static string NewOrder(HttpClient client, string name, string[] town = null)
        {
            // CreateTemporary answers a redirect whose Location holds /Create/{id}; that id is the
            // transport request the order is built from, and it also opens the create form further
            // down.
            var created = client.GetAsync("/TransportOrder/CreateTemporary").Result;
            var request = Regex.Match(created.Headers.Location.OriginalString, "/Create/(\\d+)").Groups[1].Value;
            // The loading destination is posted with flags true, false and the unloading one with
            // false, true under it, both in town when town is given.
            var loading = DestinationScreenTests.NewDestination(client, name + "L", true, false, null, town);
            var unloading = DestinationScreenTests.NewDestination(client, name + "U", false, true, loading, town);
            // The loading destination's own edit form is posted back with WaybillSeries A and must
            // save.
            var warehouse = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportDestination/Edit/" + loading), "transportdestination-form");
            AdminScreen.Set(warehouse, "WaybillSeries", "A");
            warehouse.Add(TransportVehicleScreenTests.Pair("save", ""));
            Assert.Contains(Saved, client.PostAsync("/TransportDestination/Edit", new FormUrlEncodedContent(warehouse)).Result.Content.ReadAsStringAsync().Result);
            // The customer searched for is the one named like the unloading destination, the name
            // plus U.
            var customer = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Customer/CustomerList", "SearchCustomerName", name + "U"), "\"CustomerName\":\"" + name + "U\"");
            var card = AdminScreen.Get(client, "/CustomerRateCard/Create");
            // The rate card links that customer to the loading and unloading pair for category 1
            // at 1500, valid from yesterday for one year, taking the first transfer type, price
            // type and currency offered.
            Assert.Contains(Saved, AdminScreen.Post(client, "/CustomerRateCard/Create", "CustomerId", customer, "TransportDestinationId", unloading, "ParentTransportDestinationId", loading,
                "TransferTypeId", CustomerScreenTests.FirstOption(card, "TransferTypeId"), "TransportVehicleCategoryId", "1", "PriceTypeId", CustomerScreenTests.FirstOption(card, "PriceTypeId"),
                "CurrencyId", CustomerScreenTests.FirstOption(card, "CurrencyId"), "TransferPrice", "1500", "ValidityStartDate", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"),
                "ValidityEndDate", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"), "save", ""));
            // The loading destination joins the request as type 2 at route sequence 0; the id
            // returned is the request destination row's, found by its TransportDestinationId.
            var destination = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationInsert?transportRequestId=" + request,
                "TransportRequestDestinationTypeId", "2", "TransportDestinationId", loading, "TransportationRouteSequence", "0"), "\"TransportDestinationId\":" + loading);
            // The material is carried from that request destination to the unloading destination.
            TransportRequestScreenTests.NewMaterial(client, name, destination, unloading);
            var type = VehicleScreenTests.NewVehicleType(client, name);
            // A box type is added to the new vehicle type, and its row is found by the name.
            var box = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeInsert?transportVehicleTypeId=" + type, "BoxType", name, "IsActive", "true"), name);
            var page = AdminScreen.Get(client, "/TransportOrder/Create/" + request);
            var form = AdminScreen.FormOf(page, "transportorder-create");
            // Carrier company 1 is the administrator's; loading is planned for tomorrow at 09:00
            // and unloading for the day after.
            AdminScreen.Set(form, "CarrierCompanyId", "1");
            AdminScreen.Set(form, "TransportOrderDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm"));
            AdminScreen.Set(form, "TransportRequestModel.PlannedLoadingDateTime", DateTime.Today.AddDays(1).ToString("yyyy-MM-ddT09:00"));
            AdminScreen.Set(form, "TransportRequestModel.PlannedUnloadingDateTime", DateTime.Today.AddDays(2).ToString("yyyy-MM-ddT09:00"));
            AdminScreen.Set(form, "TransportRequestModel.TransportVehicleTypeId", type);
            AdminScreen.Set(form, "TransportRequestModel.TransportVehicleBoxTypeId", box);
            AdminScreen.Set(form, "Description", name);
            form.Add(TransportVehicleScreenTests.Pair("save", ""));
            var saved = client.PostAsync("/TransportOrder/Create", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
            Assert.True(saved.Contains(Saved), string.Join(" ", Regex.Matches(saved, "(validation-error|<li|<title|notification|Exception\\]: )[^>]*>?[^<]+").Cast<Match>().Select(m => m.Value)));
            // The new order is found in the list by its description, so NewOrder returns the
            // order's id, not the request's.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportOrder/TransportOrderMyList", "size", "1000"), "\"Description\":\"" + name + "\"");
        }
    }
}
