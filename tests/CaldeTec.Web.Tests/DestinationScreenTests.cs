/*
 * Covers the transport destination screens over HTTP with the signed-in client, using a fresh
 * tick-suffixed name in each test. Grid screens such as destination types, distance providers and
 * prices are driven through their Insert, List, Update and Delete posts. Form screens such as
 * destinations, distances and paid roads are driven by posting Create and Edit forms. Ids come
 * back from list answers, found by the exact quoted name or id. NewDestination builds a complete
 * destination from a new town, region, customer and destination type, and other tests reuse it.
 * Join concatenates name/value pair arrays, and FirstId reads the first id from a drop-down feed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The transport destination screens over HTTP: destinations and their types, distances and their
    /// providers, paid roads, destination and city prices
    /// </summary>
    public class DestinationScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The marker text of a saved form, shared with DirectoryScreenTests.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void DestinationTypeIsInsertedUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportdestinationtype-grid\"", AdminScreen.Get(client, "/TransportDestinationType/List"));
                var name = "Type" + DateTime.UtcNow.Ticks;
                // The insert's answer is not checked; the list search that follows shows whether
                // the row was made.
                AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeInsert", "DestinationTypeName", name, "IsWarehouse", "true");
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeList", "SearchDestinationTypeName", name), "\"DestinationTypeName\":\"" + name + "\"");
                // Renames the type and posts IsStore; the list check below looks only at the name.
                AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeUpdate", "Id", id, "DestinationTypeName", name + "E", "IsStore", "true");
                // Searching by the old name still finds the renamed row, because the old name is
                // its prefix.
                Assert.Contains("\"DestinationTypeName\":\"" + name + "E\"", AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeList", "SearchDestinationTypeName", name));
                // an update that keeps the type's own name is saved
                AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeUpdate", "Id", id, "DestinationTypeName", name + "E", "IsRoute", "true");
                // [^}]* keeps the match inside one JSON object, so IsRoute must be true on this
                // type's own row.
                Assert.Matches("\"DestinationTypeName\":\"" + name + "E\"[^}]*\"IsRoute\":true", AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeList", "SearchDestinationTypeName", name));
                AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeDelete", "id", id);
                // Checking the plain name also covers the renamed name+E.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeList", "SearchDestinationTypeName", name));
            }
        }

        [Fact]
        public void DistanceProviderIsInsertedOnceUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportdestinationdistanceprovider-grid\"", AdminScreen.Get(client, "/TransportDestinationDistanceProvider/List"));
                var name = "Provider" + DateTime.UtcNow.Ticks;
                // The first insert carries a URL; the second uses the same name without one.
                AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderInsert", "ProviderName", name, "ProviderUrl", "http://127.0.0.1/", "IsActive", "true");
                AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderInsert", "ProviderName", name, "IsActive", "true");
                var list = AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderList", "SearchProviderName", name);
                // The first and last positions of the name are equal only when it appears once, so
                // the second insert added no row.
                Assert.Equal(list.IndexOf(name, StringComparison.Ordinal), list.LastIndexOf(name, StringComparison.Ordinal));
                var id = AdminScreen.IdOfRow(list, "\"ProviderName\":\"" + name + "\"");
                AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderUpdate", "Id", id, "ProviderName", name + "E", "IsActive", "true");
                // The renamed provider must be offered in the drop-down feed.
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportDestinationDistanceProvider/AllTransportDestinationDistanceProviders", "label", "", "selectedId", "0"));
                // The delete posts the search filter too, and its answer must still list the
                // provider, now with IsActive false.
                Assert.Matches("\"ProviderName\":\"" + name + "E\"[^}]*\"IsActive\":false", AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderDelete", "id", id, "SearchProviderName", name));
            }
        }

        [Fact]
        public void DestinationIsCreatedEditedExportedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"transportdestination-grid\"", AdminScreen.Get(client, "/TransportDestination/List"));
                // The create page must offer the save-new button.
                Assert.Contains("name=\"save-new\"", AdminScreen.Get(client, "/TransportDestination/Create"));
                var name = "Destination" + DateTime.UtcNow.Ticks;
                var id = NewDestination(client, name, true, false);
                // The form is scraped from the edit page so every stored value is posted back and
                // only the name changes.
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportDestination/Edit/" + id), "transportdestination-form");
                AdminScreen.Set(fields, "DestinationName", name + "E");
                // save is appended to the scraped list rather than set, so the form's own fields
                // come first.
                fields.Add(new KeyValuePair<string, string>("save", ""));
                Assert.Contains(Saved, client.PostAsync("/TransportDestination/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                Assert.Contains("\"DestinationName\":\"" + name + "E\"", AdminScreen.Post(client, "/TransportDestination/TransportDestinationList", "SearchDestinationName", name));

                // The export is filtered by the name and must answer 200.
                var export = client.PostAsync("/TransportDestination/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "SearchDestinationName", name }, { "exportexcel-all", "" } })).Result;
                Assert.Equal(HttpStatusCode.OK, export.StatusCode);
                // Only the first two bytes of the body are compared with a fixed pair.
                Assert.Equal(new byte[] { 0x50, 0x4b }, new ArraySegment<byte>(export.Content.ReadAsByteArrayAsync().Result, 0, 2));
                // a user with the vehicle rights but not the destination rights gets no export
                using (var manager = TransportVehicleScreenTests.NewManager(client, "Manager" + DateTime.UtcNow.Ticks, id))
                    Assert.Contains("id=\"access-denied\"", manager.PostAsync("/TransportDestination/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "exportexcel-all", "" } })).Result.Content.ReadAsStringAsync().Result);

                // The delete answer must report isDone as true before the list is checked.
                Assert.Contains("\"isDone\":true", AdminScreen.Post(client, "/TransportDestination/DeleteItem", "id", id));
                // Checking the plain name also covers the renamed name+E.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportDestination/TransportDestinationList", "SearchDestinationName", name));
            }
        }

        [Fact]
        public void EditKeepsAnUnchangedParentAndStoresAChosenOneTheDestinationIsFoundFrom()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Child" + DateTime.UtcNow.Ticks;
                // Two loading destinations, W and V, are made before the unloading child, which
                // starts with W as its parent.
                var parent = NewDestination(client, name + "W", true, false);
                var other = NewDestination(client, name + "V", true, false);
                var id = NewDestination(client, name, false, true, parent);
                // The first pass posts the form with the parent left as loaded, and the second
                // chooses V instead.
                foreach (var chosen in new[] { null, other })
                {
                    var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportDestination/Edit/" + id), "transportdestination-form");
                    if (chosen != null)
                        AdminScreen.Set(fields, "ParentTransportDestinationIds", chosen);
                    fields.Add(new KeyValuePair<string, string>("save", ""));
                    Assert.Contains(Saved, client.PostAsync("/TransportDestination/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                    // Searching unloading destinations under W on the first pass, and under V on
                    // the second, must list the child.
                    Assert.Contains(name, AdminScreen.Post(client, "/TransportDestination/GetSearchUnloadingLoadingDestinations", "selectedLoadingDestination", chosen ?? parent));
                }
            }
        }

        [Fact]
        public void DestinationFormsWithoutANameShowTheirMessage()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var id = NewDestination(client, "Unnamed" + DateTime.UtcNow.Ticks, true, false);
                var fields = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportDestination/Edit/" + id), "transportdestination-form");
                // The scraped form is sent with only the name blanked.
                AdminScreen.Set(fields, "DestinationName", "");
                fields.Add(new KeyValuePair<string, string>("save", ""));
                // The answer is expected to contain the message's resource key itself.
                Assert.Contains("Web.TransportDestinations.Fields.DestinationName.Required", client.PostAsync("/TransportDestination/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // Setting Id to 0 lets the same fields be posted to Create, which must refuse the
                // blank name the same way.
                AdminScreen.Set(fields, "Id", "0");
                Assert.Contains("Web.TransportDestinations.Fields.DestinationName.Required", client.PostAsync("/TransportDestination/Create", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void DistanceBetweenTwoDestinationsIsCreatedShownEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Distance" + DateTime.UtcNow.Ticks;
                // One loading and one unloading destination form the ends of the distance.
                var from = NewDestination(client, name + "A", true, false);
                var to = NewDestination(client, name + "B", false, true);
                AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderInsert", "ProviderName", name, "IsActive", "true");
                // The provider's id is read from its list by the exact name.
                var provider = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestinationDistanceProvider/TransportDestinationDistanceProviderList", "SearchProviderName", name), "\"ProviderName\":\"" + name + "\"");

                Assert.Contains("id=\"transportdestinationdistance-grid\"", AdminScreen.Get(client, "/TransportDestinationDistance/List"));
                // The create page must list the new loading destination.
                Assert.Contains(name + "A", AdminScreen.Get(client, "/TransportDestinationDistance/Create"));
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportDestinationDistance/Create", "BeginTransportDestinationId", from, "EndTransportDestinationId", to, "DistanceProviderId", provider,
                    "DistanceAmount", "120", "ValidityStartDate", "2026-01-01", "ValidityEndDate", "2027-01-01", "save", ""));
                // The list is filtered by both the start destination and the provider, so only
                // this test's rows come back.
                var list = AdminScreen.Post(client, "/TransportDestinationDistance/TransportDestinationDistanceList", "SearchBeginTransportDestinationId", from, "SearchDistanceProviderId", provider);
                // The row is found by the provider's name, which carries this test's tick suffix.
                var id = AdminScreen.IdOfRow(list, "\"DistanceProviderName\":\"" + name + "\"");
                // The detail page must name the end destination.
                Assert.Contains(name + "B", AdminScreen.Get(client, "/TransportDestinationDistance/Detail/" + id));
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportDestinationDistance/Edit", "Id", id, "BeginTransportDestinationId", from, "EndTransportDestinationId", to, "DistanceProviderId", provider,
                    "DistanceAmount", "150", "ValidityStartDate", "2026-01-01", "ValidityEndDate", "2027-01-01", "save", ""));
                Assert.Contains("\"DistanceAmount\":150", AdminScreen.Post(client, "/TransportDestinationDistance/TransportDestinationDistanceList", "SearchBeginTransportDestinationId", from, "SearchDistanceProviderId", provider));
                var export = client.PostAsync("/TransportDestinationDistance/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "SearchBeginTransportDestinationId", from }, { "exportexcel-all", "" } })).Result;
                // Only the first two bytes of the body are compared with a fixed pair.
                Assert.Equal(new byte[] { 0x50, 0x4b }, new ArraySegment<byte>(export.Content.ReadAsByteArrayAsync().Result, 0, 2));
                AdminScreen.Post(client, "/TransportDestinationDistance/TransportDestinationDistanceDelete", "id", id);
                // The plain name occurs in the provider name and in both destination names, so
                // none of them may remain in the filtered list.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportDestinationDistance/TransportDestinationDistanceList", "SearchBeginTransportDestinationId", from, "SearchDistanceProviderId", provider));
            }
        }

        [Fact]
        public void PaidRoadIsCreatedOnceAndEdited()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Road" + DateTime.UtcNow.Ticks;
                var from = NewDestination(client, name + "A", true, false);
                var to = NewDestination(client, name + "B", false, true);
                Assert.Contains("id=\"transportdestinationpaidroad-grid\"", AdminScreen.Get(client, "/TransportDestinationPaidRoad/List"));
                AdminScreen.Get(client, "/TransportDestinationPaidRoad/Create");
                // Pairs kept in an array so the same road can be posted twice.
                var road = new[] { "FromTransportDestinationId", from, "FromPaidRoadStationName", name, "ToTransportDestinationId", to, "ToPaidRoadStationName", "Gişe", "PaidAmount", "75", "IsSameRoadUsedForReturn", "true", "save", "" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportDestinationPaidRoad/Create", road));
                // Posting the identical road a second time must fail with a summary error rather
                // than save a duplicate.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/TransportDestinationPaidRoad/Create", road));
                // The road is found only with IsSameRoadUsedForReturn sent as true.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestinationPaidRoad/TransportDestinationPaidRoadDataList", "SearchFromTransportDestinationId", from, "IsSameRoadUsedForReturn", "true"), "\"FromPaidRoadStationName\":\"" + name + "\"");
                // The same search without that flag must not list this road.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/TransportDestinationPaidRoad/TransportDestinationPaidRoadDataList", "SearchFromTransportDestinationId", from));
                // The edit page must show a checked box for the stored true flag.
                Assert.Contains("checked", AdminScreen.Get(client, "/TransportDestinationPaidRoad/Edit/" + id));
                // The edit posts every field again, with only the amount changed from 75 to 80.
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportDestinationPaidRoad/Edit", "Id", id, "FromTransportDestinationId", from, "FromPaidRoadStationName", name, "ToTransportDestinationId", to, "ToPaidRoadStationName", "Gişe", "PaidAmount", "80", "IsSameRoadUsedForReturn", "true", "save", ""));
                Assert.Contains("\"PaidAmount\":80", AdminScreen.Post(client, "/TransportDestinationPaidRoad/TransportDestinationPaidRoadDataList", "SearchFromTransportDestinationId", from, "IsSameRoadUsedForReturn", "true"));
            }
        }

        [Fact]
        public void DestinationPriceIsInsertedUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Price" + DateTime.UtcNow.Ticks;
                var from = NewDestination(client, name + "A", true, false);
                var to = NewDestination(client, name + "B", false, true);
                // The prices screen reuses the destination grid id.
                Assert.Contains("data-gridedit=\"transportdestination-grid\"", AdminScreen.Get(client, "/TransportDestination/Prices"));
                // The vehicle category is the first one the feed offers.
                var category = FirstId(AdminScreen.Post(client, "/TransportVehicleCategory/AllTransportVehicleCategories", "label", "", "selectedId", "0"));
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceInsert", "LoadingDestinationId", from, "UnloadingDestinationId", to, "TransportVehicleCategoryId", category, "Price", "1000", "Kilometers", "300");
                // Numeric ids appear unquoted in the list JSON, so the row is matched on the
                // unloading destination's number.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceList", "SearchLoadingDestinationId", from), "\"UnloadingDestinationId\":" + to);
                // The update posts every field again, with the price changed from 1000 to 1200.
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceUpdate", "Id", id, "LoadingDestinationId", from, "UnloadingDestinationId", to, "TransportVehicleCategoryId", category, "Price", "1200", "Kilometers", "300");
                Assert.Contains("\"Price\":1200", AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceList", "SearchLoadingDestinationId", from));
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceDelete", "id", id);
                // Only the absence of the updated price is checked in this start destination's
                // list.
                Assert.DoesNotContain("\"Price\":1200", AdminScreen.Post(client, "/TransportDestination/TransportDestinationPriceList", "SearchLoadingDestinationId", from));
            }
        }

        [Fact]
        public void CityPriceIsInsertedAndUpdatedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "CityPrice" + DateTime.UtcNow.Ticks;
                // town[1] is the new town's city id, used as the price's city.
                var town = DirectoryScreenTests.NewTown(client);
                var from = NewDestination(client, name, true, false);
                // The prices page must have a CityId field fed from /Country/AllCities.
                Assert.Contains("name=\"CityId\" data-feed=\"/Country/AllCities\"", AdminScreen.Get(client, "/TransportDestination/CityPrices"));
                // An insert with a blank city must answer with the city-required resource key.
                Assert.Contains("Web.TransportDestinationCityPrice.Fields.City.Required", AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceInsert", "TransportDestinationId", from, "CityId", "", "Price", "500", "Kilometers", "90"));
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceInsert", "TransportDestinationId", from, "CityId", town[1], "Price", "500", "Kilometers", "90");
                // The destination's edit page must link to the city prices screen.
                Assert.Contains("/TransportDestination/CityPrices", AdminScreen.Get(client, "/TransportDestination/Edit/" + from));
                // The destination id goes in the query string here, not in the form.
                Assert.Contains("\"Price\":500", AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceListByLoadingDestination?transportDestinationId=" + from));
                // The row is matched on the unquoted city id.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceList", "SearchTransportDestinationId", from), "\"CityId\":" + town[1]);
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceUpdate", "Id", id, "TransportDestinationId", from, "CityId", town[1], "Price", "550", "Kilometers", "90");
                Assert.Contains("\"Price\":550", AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceList", "SearchTransportDestinationId", from));
            }
        }

        /// <summary>
        /// A new destination made through its form, with a new town, region, customer and destination type, and
        /// the given loading destination as its parent; in the given town (country, city and town ids) when one is given
        /// </summary>
        internal static string NewDestination(HttpClient client, string name, bool loading, bool unloading, string parent = null, string[] town = null)
        {
            // A fresh town is made when none is given. The array holds the country, city and town
            // ids in that order.
            town = town ?? DirectoryScreenTests.NewTown(client);
            // The place pairs are reused by both the region form and the destination form.
            var place = new[] { "CountryId", town[0], "CityId", town[1], "TownId", town[2] };
            // The region's answer is not checked; the region list search that follows gives its
            // id.
            AdminScreen.Post(client, "/Region/Create", Join(place, "Name", name, "Address", "Adres", "Latitude", "41", "Longitude", "29", "save", ""));
            var region = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Region/RegionList", "SearchName", name), "\"Name\":\"" + name + "\"");
            // The customer is made in the same town.
            var customer = CustomerScreenTests.NewCustomer(client, name, town);
            // A new type with the destination's name, marked as a warehouse.
            AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeInsert", "DestinationTypeName", name, "IsWarehouse", "true");
            var type = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestinationType/TransportDestinationTypeList", "SearchDestinationTypeName", name), "\"DestinationTypeName\":\"" + name + "\"");
            // Boolean flags are sent as the text true or false.
            var fields = Join(place, "DestinationName", name, "Address", "Adres", "CustomerId", customer, "RegionIds", region, "TransportDestinationTypeId", type,
                "IsLoadingDestination", loading ? "true" : "false", "IsUnloadingDestination", unloading ? "true" : "false", "CustomerLocationCode", name, "save", "");
            // ParentTransportDestinationIds is appended only when a parent is given; otherwise
            // none is posted.
            Assert.Contains(Saved, AdminScreen.Post(client, "/TransportDestination/Create", parent == null ? fields : Join(fields, "ParentTransportDestinationIds", parent)));
            // The id is read from the list by the exact destination name.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportDestination/TransportDestinationList", "SearchDestinationName", name), "\"DestinationName\":\"" + name + "\"");
        }

        /// <summary>
        /// The first id a drop-down feed answers
        /// </summary>
        internal static string FirstId(string feed)
        {
            // Matches only ids written as quoted digits, and takes the first one in the text.
            var id = System.Text.RegularExpressions.Regex.Match(feed, "\"id\":\"(\\d+)\"");
            // When nothing matches, the failure message shows the whole feed.
            Assert.True(id.Success, "nothing to choose in " + feed);
            return id.Groups[1].Value;
        }

        /// <summary>
        /// Name/value pairs of both lists
        /// </summary>
        internal static string[] Join(string[] first, params string[] second)
        {
            // The result is first's items then second's, in order. For example, {"Id","5"} joined
            // with "save","" gives {"Id","5","save",""}. The pair count is not checked.
            var all = new string[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }
    }
}
