/*
 * Tests the fuel and price screens. Each screen goes through create, refused duplicate, edit,
 * Excel export and delete, using vehicle types, destinations and drop-down choices made or picked
 * through helpers in other test classes. Every row is narrowed down with the list filter of its
 * new vehicle type or destination, so rows from other tests don't interfere. Export posts a list
 * filter together with the export button and returns only the media type of the answer.
 */
using System;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The fuel and price screens over HTTP: consumption rates, customers' fuel prices, fuel unit prices
    /// and freight prices
    /// </summary>
    public class FuelScreenTests : IClassFixture<AdminProgram>
    {
        private const string Saved = DirectoryScreenTests.Saved;
        /// <summary>
        /// The Office Open XML spreadsheet media type, which an Excel export must answer with.
        /// </summary>
        private const string Excel = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

        [Fact]
        public void ConsumptionRateIsCreatedOnceEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"exportexcel-all\"", AdminScreen.Get(client, "/FuelConsumptionRate/List"));
                var name = "Rate" + DateTime.UtcNow.Ticks;
                var type = VehicleScreenTests.NewVehicleType(client, name);
                // The same field set is posted twice: once to save and once to check that a
                // duplicate is refused.
                var fields = new[] { "VehicleTypeId", type, "CategoryId", "1", "ConsumptionRate", "31", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelConsumptionRate/Create", fields));
                // A refused duplicate shows this resource key in the re-shown form.
                Assert.Contains("Web.FuelConsumptionRate.Fields.Data.Exists", AdminScreen.Post(client, "/FuelConsumptionRate/Create", fields));
                // Filtering by the new vehicle type leaves only this test's rate. Its row is found
                // by the type's name, since NewVehicleType was given that name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/FuelConsumptionRate/FuelConsumptionRateList", "SearchVehicleTypeId", type), "\"VehicleTypeName\":\"" + name + "\"");
                Assert.Contains("name=\"save-new\"", AdminScreen.Get(client, "/FuelConsumptionRate/Edit/" + id));
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelConsumptionRate/Edit", "Id", id, "VehicleTypeId", type, "CategoryId", "1", "ConsumptionRate", "33", "save", ""));
                Assert.Contains("\"ConsumptionRate\":33", AdminScreen.Post(client, "/FuelConsumptionRate/FuelConsumptionRateList", "SearchVehicleTypeId", type));
                Assert.Equal(Excel, Export(client, "/FuelConsumptionRate/List", "SearchVehicleTypeId", type));
                AdminScreen.Post(client, "/FuelConsumptionRate/FuelConsumptionRateDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/FuelConsumptionRate/FuelConsumptionRateList", "SearchVehicleTypeId", type));
            }
        }

        [Fact]
        public void CustomerFuelPriceIsCreatedOnceEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"exportexcel-all\"", AdminScreen.Get(client, "/FuelPriceFromCustomer/List"));
                var name = "FuelPrice" + DateTime.UtcNow.Ticks;
                var destination = DestinationScreenTests.NewDestination(client, name, true, false);
                // The first customer offered on the create page is used, so the test relies on at
                // least one customer existing.
                var customer = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/FuelPriceFromCustomer/Create"), "CustomerId");
                // The price holds from today to one month later, with both dates in yyyy-MM-dd
                // form.
                var fields = new[] { "CompanyId", "1", "CustomerId", customer, "TransportDestinationId", destination, "EffectiveFromDate", DateTime.Today.ToString("yyyy-MM-dd"),
                    "EffectiveToDate", DateTime.Today.AddMonths(1).ToString("yyyy-MM-dd"), "FuelPricePerLiterWithTax", "42", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelPriceFromCustomer/Create", fields));
                Assert.Contains("Web.FuelPriceFromCustomer.Exists", AdminScreen.Post(client, "/FuelPriceFromCustomer/Create", fields));
                // The destination is new, so the only row under it is the one with price 42.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/FuelPriceFromCustomer/FuelPriceFromCustomerList", "SearchTransportDestinationId", destination), "\"FuelPricePerLiterWithTax\":42");
                // The edit joins the id and the new price with the create fields. The test expects
                // 44 to be saved, not the 42 that fields also holds.
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelPriceFromCustomer/Edit", DestinationScreenTests.Join(new[] { "Id", id, "FuelPricePerLiterWithTax", "44" }, fields)));
                Assert.Contains("\"FuelPricePerLiterWithTax\":44", AdminScreen.Post(client, "/FuelPriceFromCustomer/FuelPriceFromCustomerList", "SearchTransportDestinationId", destination));
                Assert.Equal(Excel, Export(client, "/FuelPriceFromCustomer/List", "SearchTransportDestinationId", destination));
                AdminScreen.Post(client, "/FuelPriceFromCustomer/DeleteItem", "id", id);
                // After the delete, the new destination must have no prices left.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/FuelPriceFromCustomer/FuelPriceFromCustomerList", "SearchTransportDestinationId", destination));
            }
        }

        [Fact]
        public void FuelUnitPriceIsCreatedEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("name=\"exportexcel-all\"", AdminScreen.Get(client, "/FuelUnitPrice/List"));
                var name = "UnitPrice" + DateTime.UtcNow.Ticks;
                var destination = DestinationScreenTests.NewDestination(client, name, true, false);
                var provider = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/FuelUnitPrice/Create"), "FuelProviderId");
                var fields = new[] { "TransportDestinationId", destination, "FuelProviderId", provider, "UnitPrice", "41", "PriceDate", DateTime.Today.ToString("yyyy-MM-dd"), "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelUnitPrice/Create", fields));
                // This list takes its filter as TransportDestinationId, without the Search prefix
                // the other lists use.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/FuelUnitPrice/FuelUnitPriceList", "TransportDestinationId", destination), "\"UnitPrice\":41");
                Assert.Contains(Saved, AdminScreen.Post(client, "/FuelUnitPrice/Edit", DestinationScreenTests.Join(new[] { "Id", id, "UnitPrice", "43" }, fields)));
                Assert.Contains("\"UnitPrice\":43", AdminScreen.Post(client, "/FuelUnitPrice/FuelUnitPriceList", "TransportDestinationId", destination));
                // A non-numeric price must bring the edit form back with a field error.
                var again = AdminScreen.Post(client, "/FuelUnitPrice/Edit", DestinationScreenTests.Join(new[] { "Id", id, "UnitPrice", "x" }, fields));
                Assert.Contains("field-validation-error", again);
                // The re-shown form must still offer the chosen provider in its drop-down.
                Assert.Matches("<option[^>]*value=\"" + provider + "\"", again);
                Assert.Equal(Excel, Export(client, "/FuelUnitPrice/List", "TransportDestinationId", destination));
                AdminScreen.Post(client, "/FuelUnitPrice/DeleteFuelUnitPrice", "id", id);
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/FuelUnitPrice/FuelUnitPriceList", "TransportDestinationId", destination));
            }
        }

        [Fact]
        public void FreightPriceIsCreatedOnceEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-grid=\"/FreightPrice/FreightPriceList\"", AdminScreen.Get(client, "/FreightPrice/List"));
                var name = "Freight" + DateTime.UtcNow.Ticks;
                var type = VehicleScreenTests.NewVehicleType(client, name);
                var destination = DestinationScreenTests.NewDestination(client, name, true, false);
                var currency = CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/FreightPrice/Create"), "CurrencyId");
                // Freight prices are keyed by vehicle type, destination and currency, so a second
                // identical create is refused below.
                var fields = new[] { "TransportVehicleTypeId", type, "TransportDestinationId", destination, "CurrencyId", currency, "EffectiveDate", DateTime.Today.ToString("yyyy-MM-dd"), "Price", "5000", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/FreightPrice/Create", fields));
                Assert.Contains("Web.FreightPrice.Fields.Data.Exists", AdminScreen.Post(client, "/FreightPrice/Create", fields));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/FreightPrice/FreightPriceList", "SearchTransportVehicleTypeId", type), "\"TransportVehicleTypeName\":\"" + name + "\"");
                Assert.Contains(Saved, AdminScreen.Post(client, "/FreightPrice/Edit", DestinationScreenTests.Join(new[] { "Id", id, "Price", "5500" }, fields)));
                Assert.Contains("\"Price\":5500", AdminScreen.Post(client, "/FreightPrice/FreightPriceList", "SearchTransportVehicleTypeId", type));
                // The answer is lower-cased so that the success flag matches whatever
                // capitalisation the JSON uses.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/FreightPrice/DeleteItem", "id", id).ToLowerInvariant());
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/FreightPrice/FreightPriceList", "SearchTransportVehicleTypeId", type));
            }
        }

        /// <summary>
        /// The media type of the file the list's export button gives for the filter
        /// </summary>
        internal static string Export(HttpClient client, string url, string filter, string value)
        {
            // The filter is sent together with the exportexcel-all button name, which asks the
            // list for a file instead of a page.
            var response = client.PostAsync(url, new FormUrlEncodedContent(new[] { TransportVehicleScreenTests.Pair(filter, value), TransportVehicleScreenTests.Pair("exportexcel-all", "") })).Result;
            // Only the media type is returned; the file's content is not read.
            return response.Content.Headers.ContentType.MediaType;
        }
    }
}
