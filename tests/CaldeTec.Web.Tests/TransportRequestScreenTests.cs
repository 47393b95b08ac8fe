/*
 * Drives the transport request screens of the admin site over HTTP with a signed-in client, and
 * asserts on the HTML and JSON text each call returns. Each test makes its own rows under names
 * ending in the current tick count, so it can find them by text in lists that also hold rows from
 * earlier runs. NewSpotRequest and NewMaterial are the shared setup. They open a temporary spot
 * request through its redirect, add a loading destination and a material that names an unloading
 * destination, add a vehicle and box type, and then save the spot form. Helpers of the
 * neighbouring screen test classes make the destinations, vehicle types, materials and form
 * options this setup needs, and every response is awaited synchronously through .Result.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The transport request screens over HTTP: request, bidding, destination type and transport
    /// status grids, spot requests with their destinations and materials, watch lists, biddings
    /// </summary>
    public class TransportRequestScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// Text that a saved form's response holds; it is shared with the directory screen tests so
        /// every save check looks for the same marker.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        /// <summary>
        /// Each row names the page, the grid's action prefix, the field that carries the row's text
        /// and one more required field; the test appends Insert, List, Update and Delete to the
        /// prefix to reach each grid action.
        /// </summary>
        [Theory]
        [InlineData("/TransportStatus/List", "/TransportStatus/TransportStatus", "TransportStatusDescription", "StatusSequence")]
        [InlineData("/TransportType/List", "/TransportType/TransportType", "TransportTypeName", "UetdsCode")]
        [InlineData("/TransportRequest/RequestStatuses", "/TransportRequest/TransportRequestStatus", "StatusDescription", "DisplayOrder")]
        [InlineData("/TransportRequestBidding/RequestBiddingStatuses", "/TransportRequestBidding/TransportRequestBiddingStatus", "BiddingStatusDescription", "IsActive")]
        [InlineData("/TransportRequestDestination/DestinationTypes", "/TransportRequestDestination/TransportRequestDestinationType", "DestinationType", "IsActive")]
        [InlineData("/TransportOrder/OrderStatuses", "/TransportOrder/TransportOrderStatus", "TransportOrderStatusDescription", "DisplayOrder")]
        public void StatusOrTypeIsInsertedUpdatedAndDeletedInItsGrid(string page, string grid, string name, string other)
        {
            // The signed-in client is disposed when the block ends, so each test run starts a
            // fresh session.
            using (var client = AdminScreen.SignedIn())
            {
                // The page must wire its grid to the prefix's Insert action, which ties the page
                // in this row to the grid actions posted below.
                Assert.Contains("data-insert=\"" + grid + "Insert\"", AdminScreen.Get(client, page));
                // The tick suffix keeps the text unique, so the list search below can only find
                // the row inserted here.
                var text = "Grid" + DateTime.UtcNow.Ticks;
                // Fields named Is... are booleans and get "true"; others get a number under a
                // million, e.g. ticks ending in 123456 give 123456.
                var value = other.StartsWith("Is") ? "true" : (DateTime.UtcNow.Ticks % 1000000).ToString();
                // When the extra field is IsActive itself, the same pair is simply sent twice with
                // the same value.
                AdminScreen.Post(client, grid + "Insert", name, text, other, value, "IsActive", "true");
                // A page size of 1000 is meant to put the new row on the first page, so its id can
                // be read from the list by its text.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, grid + "List", "size", "1000"), text);
                // The update sends the id with the text plus "E", so the next list proves the edit
                // landed on this row.
                AdminScreen.Post(client, grid + "Update", "Id", id, name, text + "E", other, value, "IsActive", "true");
                Assert.Contains(text + "E", AdminScreen.Post(client, grid + "List", "size", "1000"));
                AdminScreen.Post(client, grid + "Delete", "id", id);
                var after = AdminScreen.Post(client, grid + "List", "size", "1000");
                // Deleting may hide the row or only mark it: the check passes when the text is
                // gone, or when the edited row shows IsDeleted true before the next closing brace,
                // which keeps the match inside that one row; the list is the failure message.
                Assert.True(!after.Contains(text) || Regex.IsMatch(after, text + "E\"[^}]*\"IsDeleted\":true"), after);
            }
        }

        /// <summary>
        /// Reads only the page markup; nothing is posted, so no row is left behind.
        /// </summary>
        [Theory]
        [InlineData("/TransportStatus/List", "TransportStatusDescription")]
        [InlineData("/TransportRequestBidding/RequestBiddingStatuses", "BiddingStatusDescription")]
        public void StatusGridFormAsksForTheDescriptionItsActionsNeed(string page, string name)
        {
            // the Insert/Update actions read no ModelState: the form keeps an empty description from being posted
            using (var client = AdminScreen.SignedIn())
                Assert.Contains("name=\"" + name + "\" required", AdminScreen.Get(client, page));
        }

        /// <summary>
        /// One request carries every step in turn: listing, detail, destinations, a freight price,
        /// a question, an invitee and the cancel, so a step that fails leaves the later ones
        /// untested.
        /// </summary>
        [Fact]
        public void SpotRequestIsCreatedWithItsDestinationsAndMaterialsShownAskedAboutInvitedToAndCancelled()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Spot" + DateTime.UtcNow.Ticks;
                // The spot request comes with one loading destination, one unloading destination
                // and one material, as NewSpotRequest builds it.
                var request = NewSpotRequest(client, name);
                Assert.Contains("\"TransportRequestName\":\"" + name + "\"", AdminScreen.Post(client, "/TransportRequest/TransportRequestMyRequestsList", "size", "1000"));
                var detail = AdminScreen.Get(client, "/TransportRequest/Detail/" + request);
                // The detail page embeds the bidding grid filtered to this request's id.
                Assert.Contains("data-grid=\"/TransportRequestBidding/TransportRequestBiddingList?transportRequestId=" + request + "\"", detail);
                var destinations = AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationList", "transportRequestId", request);
                // Two rows: the loading destination inserted by NewSpotRequest and the unloading
                // one the material names, which only the material insert brings in.
                Assert.Contains("\"Total\":2", destinations);

                Assert.Contains("action=\"/FreightPrice/GetStandardPrice?requestId=" + request + "\"", detail);
                // A fresh vehicle type with a 1000-ton capacity to price against; the insert
                // answers with the list, and its id is taken by the name plus "F".
                var type = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeInsert", "VehicleTypeDescription", name + "F", "CapacityVolumeM3", "90",
                    "CapacityWeightTon", "1000", "IsActive", "true", "page", "1", "size", "1000"), name + "F");
                // The finally block turns the type inactive even when the price checks fail, since
                // order weights are checked against the largest active vehicle type and a 1000-ton
                // one would change that limit for later tests.
                try
                {
                    // The regex takes the TransportDestinationId of the row whose destination type
                    // is 2, the loading one, and [^{}]* keeps the match inside a single row; the
                    // currency is the create form's first option.
                    Assert.Contains(Saved, AdminScreen.Post(client, "/FreightPrice/Create", "TransportVehicleTypeId", type, "TransportDestinationId", Regex.Match(destinations, "\"TransportDestinationId\":(\\d+)[^{}]*\"TransportRequestDestinationTypeId\":2").Groups[1].Value,
                        "CurrencyId", CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/FreightPrice/Create"), "CurrencyId"), "EffectiveDate", DateTime.Today.ToString("yyyy-MM-dd"), "Price", "4321", "save", ""));
                    // A weight of 999 stays under the new type's 1000-ton capacity, and the answer
                    // is expected to begin with the price 4321 just saved.
                    Assert.StartsWith("4321", AdminScreen.Post(client, "/FreightPrice/GetStandardPrice?requestId=" + request, "weight", "999"));
                }
                finally
                {
                    // The update resends every field unchanged except IsActive, which becomes
                    // false.
                    AdminScreen.Post(client, "/TransportVehicle/TransportVehicleTypeUpdate", "Id", type, "VehicleTypeDescription", name + "F", "CapacityVolumeM3", "90", "CapacityWeightTon", "1000", "IsActive", "false");
                }

                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportRequest/InsertTransportRequestFaqQuestion", "TransportRequestId", request, "Question", name + "?"));
                // The question's row id is read back from the list by its text, which the delete
                // below needs.
                var question = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestFaqList", "transportRequestId", request), name + "?");
                AdminScreen.Post(client, "/TransportRequest/TransportRequestFaqDelete", "id", question, "transportRequestId", request);
                Assert.DoesNotContain(name + "?", AdminScreen.Post(client, "/TransportRequest/TransportRequestFaqList", "transportRequestId", request));

                // An empty label asks for every company that can be invited, and the first "id" in
                // the answer is used.
                var company = Regex.Match(AdminScreen.Post(client, "/TransportRequest/AllAvailableInviteCompanies", "label", "", "transportRequestId", request), "\"id\":\"(\\d+)\"").Groups[1].Value;
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/TransportRequest/InsertTransportRequestInvitees", "transportRequestId", request, "companyIds", company));
                // The invitee row is found by its company id, since the insert answers only with
                // success.
                var invitee = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestInviteeList", "transportRequestId", request), "\"InvitedCompanyId\":" + company);
                AdminScreen.Post(client, "/TransportRequest/TransportRequestInviteeDelete", "id", invitee, "transportRequestId", request);
                // The trailing comma stops a longer company id, such as 123 for 12, from matching.
                Assert.DoesNotContain("\"InvitedCompanyId\":" + company + ",", AdminScreen.Post(client, "/TransportRequest/TransportRequestInviteeList", "transportRequestId", request));

                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportRequest/TransportRequestCancel", "id", request));
                // The request number is read from the detail page fetched before the cancel, then
                // used as a search so the list shows only this request and its new status name.
                Assert.Contains("\"TransportRequestStatusName\":\"İptal Edildi\"", AdminScreen.Post(client, "/TransportRequest/TransportRequestMyRequestsList", "SearchTransportRequestNumber",
                    Regex.Match(detail, "TransportRequestNumber\">[^<]*</label> <span>([^<]*)").Groups[1].Value));
            }
        }

        /// <summary>
        /// The request expires at the minute it is created, so the edit form is used on a request
        /// that has already closed for bidding.
        /// </summary>
        [Fact]
        public void ExpiredRequestSavedUnchangedFromItsEditFormKeepsWhatItShows()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Expired" + DateTime.UtcNow.Ticks;
                // The expiry is now, to the minute, so the request has expired by the time the
                // edit form is saved.
                var request = NewSpotRequest(client, name, DateTime.Now.ToString("yyyy-MM-ddTHH:mm"));
                // Lazily spans from the detail div to the first closing div at the start of a
                // line; Singleline lets the dot cross line breaks.
                var detail = "<div class=\"detail\">.*?\n</div>";
                var before = Regex.Match(AdminScreen.Get(client, "/TransportRequest/Detail/" + request), detail, RegexOptions.Singleline).Value;
                // The edit form's own fields and values, posted back unchanged below, so any field
                // the form loses or rewrites would show in the detail page.
                var form = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportRequest/Edit/" + request), "transportrequest-edit");
                // The save pair stands in for the form's submit button, which FormOf does not
                // collect.
                form.Add(TransportVehicleScreenTests.Pair("save", ""));
                var saved = client.PostAsync("/TransportRequest/Edit", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                // On failure the message gathers exception text and list items from the error
                // page.
                Assert.True(saved.Contains(Saved), string.Join(" ", Regex.Matches(saved, "Exception\\]: [^<]*|<li>[^<]+").Cast<Match>().Select(m => m.Value)));
                // Proves the captured detail region is not empty and belongs to this request
                // before it is compared.
                Assert.Contains(name, before);
                // The detail must read exactly as it did before the unchanged save.
                Assert.Equal(before, Regex.Match(AdminScreen.Get(client, "/TransportRequest/Detail/" + request), detail, RegexOptions.Singleline).Value);
            }
        }

        /// <summary>
        /// One request is weighed, edited, priced and unloaded in steps that depend on the weights
        /// set before them.
        /// </summary>
        [Fact]
        public void RequestMaterialIsWeighedUpdatedPricedAndUnloadedOnTheDestinationsPart()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Weigh" + DateTime.UtcNow.Ticks;
                // Expired at once, like the test above, so these destination changes are made on a
                // request that has already expired.
                var request = NewSpotRequest(client, name, DateTime.Now.ToString("yyyy-MM-ddTHH:mm"));
                var destinations = AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationList", "transportRequestId", request);
                // Type 2 marks the loading destination and type 3 the unloading one, as in the
                // destination list.
                var loading = AdminScreen.IdOfRow(destinations, "\"TransportRequestDestinationTypeId\":2");
                var unloading = AdminScreen.IdOfRow(destinations, "\"TransportRequestDestinationTypeId\":3");
                var page = AdminScreen.Get(client, "/TransportRequest/Edit/" + request);
                // The edit page's cascading fields must point at the box type, sub loading type
                // and unloading destination feeds.
                Assert.Contains("data-parent-feed=\"/TransportVehicle/AllTransportVehicleBoxTypes?", page);
                Assert.Contains("data-parent-html=\"/TransportRequestDestination/GetSubLoadingTypes?loadingTypeId=\"", page);
                Assert.Contains("data-parent-feed=\"/TransportRequestDestination/GetUnloadingDestinationsByTransportRequestDestination?", page);
                // The material update on the edit page is bound to the loading destination's id.
                Assert.Contains("data-update=\"/TransportRequestDestination/TransportRequestDestinationMaterialUpdate?transportRequestDestinationId=" + loading + "\"", page);
                foreach (var key in new[] { "StandardPalletWeightKg", "StandardPrice" }) // the update reads both; the material was added without them
                    Assert.Contains("name=\"" + key + "\" required", page);
                // The unloading destination's grid lists materials that are loaded but still
                // waiting to be unloaded there.
                Assert.Contains("data-grid=\"/TransportRequestDestination/TransportRequestDestinationMaterialLoadingList?transportRequestDestinationId=" + unloading + "\"", page);
                // Loading type 1 must offer the expected sub loading type.
                Assert.Contains("Euro palet", AdminScreen.Post(client, "/TransportRequestDestination/GetSubLoadingTypes", "LoadingTypeId", "1"));
                // A single-space label asks for every match, and the unloading destination made by
                // NewSpotRequest must be offered for the loading one.
                Assert.Contains(name + "U", AdminScreen.Post(client, "/TransportRequestDestination/GetUnloadingDestinationsByTransportRequestDestination", "TransportRequestDestinationId", loading, "label", " "));

                var total = "/TransportRequestDestination/GetTotalLoadingMaterialWeight?transportRequestId=" + request;
                Assert.Contains("action=\"" + total + "\"", page);
                // 12 is the OrderWeight NewMaterial gave the only material.
                Assert.Contains("\"TotalWeight\":12", AdminScreen.Post(client, total));
                var materials = AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialList", "transportRequestDestinationId", loading);
                // Reads the first number stored under a key in the material list; the list holds
                // one material here, so it is that material's value.
                var field = new Func<string, string>(key => Regex.Match(materials, "\"" + key + "\":(\\d+)").Groups[1].Value);
                AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialUpdate?transportRequestDestinationId=" + loading, "Id", field("Id"), "MaterialId", field("MaterialId"),
                    "OrderWeight", "15", "StandardPalletWeightKg", "20", "StandardPrice", "100");
                // The total follows the edit from 12 to 15.
                Assert.Contains("\"TotalWeight\":15", AdminScreen.Post(client, total));
                // The same material's row at the unloading destination takes the new weight of 15
                // too.
                Assert.Contains("\"OrderWeight\":15", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialList", "transportRequestDestinationId", unloading));

                // A city price from the loading destination to the unloading destination's city
                // for carrier 1: 400 over 90 km.
                AdminScreen.Post(client, "/TransportDestination/TransportDestinationCityPriceInsert", "TransportDestinationId", Regex.Match(destinations, "\"TransportDestinationId\":(\\d+)[^{}]*\"TransportRequestDestinationTypeId\":2").Groups[1].Value,
                    "CityId", Regex.Match(destinations, "\"TransportDestinationCityId\":(\\d+)[^{}]*\"TransportRequestDestinationTypeId\":3").Groups[1].Value, "CarrierId", "1", "Price", "400", "Kilometers", "90");
                // Accepts "6" with or without a point and trailing zeros, such as "6" or "6.00".
                Assert.Matches("^6(\\.0*)?$", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialsCost?transportRequestId=" + request, "carrierId", "1"));

                // A second material of weight 3 on the loading destination, added with no
                // unloading destination, so it waits in the unloading destination's loading list.
                Assert.Contains("\"Success\":true", AdminScreen.Post(client, "/TransportRequestDestination/InsertTransportRequestDestinationMaterial", "TransportRequestDestinationId", loading, "MaterialGroupId", field("MaterialGroupId"),
                    "MaterialProductGroupId", field("MaterialProductGroupId"), "MaterialId", field("MaterialId"), "TransportTypeId", "1", "LoadingTypeId", "1", "PalletCount", "5", "OrderWeight", "3"));
                // 30 is refused where 3 passed above; the answer carries the resource key of the
                // tonnage rule.
                Assert.Contains("Web.TransportRequestDestinationMaterial.Fields.OrderWeight.LessThanOrEqualToMaxTonnage", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialInsert",
                    "TransportRequestDestinationId", loading, "MaterialGroupId", field("MaterialGroupId"), "MaterialProductGroupId", field("MaterialProductGroupId"), "MaterialId", field("MaterialId"),
                    "TransportTypeId", "1", "LoadingTypeId", "1", "PalletCount", "5", "OrderWeight", "30")); // the grid's insert over the tonnage: the failure it shows
                Assert.Matches("\"Success\":false,\"Message\":\"[^\"]+\"", AdminScreen.Post(client, "/TransportRequestDestination/InsertUnloadingTransportRequestDestinationMaterial?transportRequestDestinationId=" + unloading,
                    "Id", "0", "destinationMaterialIds", "0")); // the loading-list form with no row chosen: the failure it shows
                // The weight-3 row is the one waiting to be unloaded.
                var waiting = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialLoadingList", "transportRequestDestinationId", unloading), "\"OrderWeight\":3");
                // Unloads the waiting row at the unloading destination by passing its id.
                Assert.Contains("\"Success\":true", AdminScreen.Post(client, "/TransportRequestDestination/InsertUnloadingTransportRequestDestinationMaterial", "transportRequestDestinationId", unloading, "destinationMaterialIds", waiting));
                // Nothing waits any more once the row is unloaded.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialLoadingList", "transportRequestDestinationId", unloading));
                // The unloading destination now holds two materials: the first one, at 15, and the
                // one just unloaded.
                Assert.Contains("\"Total\":2", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialList", "transportRequestDestinationId", unloading));

                // a second material unloaded at a later destination of its own takes the loading material's new weight
                var other = NewSpotRequest(client, "Weigh" + DateTime.UtcNow.Ticks);
                // The second request's own loading destination, to which the new material is
                // added.
                var otherLoading = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationList", "transportRequestId", other), "\"TransportRequestDestinationTypeId\":2");
                // A new destination made with the same flags as the unloading destination in
                // NewSpotRequest.
                var later = DestinationScreenTests.NewDestination(client, name + "X", false, true);
                var second = "Weigh" + DateTime.UtcNow.Ticks;
                // The material's unloading destination is the new one, which becomes a further row
                // of that request.
                NewMaterial(client, second, otherLoading, later);
                var loaded = AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialList", "transportRequestDestinationId", otherLoading);
                // The row is found by the material's name; the MaterialId regex relies on
                // MaterialId standing just before MaterialName in the row.
                AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialUpdate?transportRequestDestinationId=" + otherLoading, "Id", AdminScreen.IdOfRow(loaded, "\"MaterialName\":\"" + second),
                    "MaterialId", Regex.Match(loaded, "\"MaterialId\":(\\d+),\"MaterialName\":\"" + second).Groups[1].Value, "OrderWeight", "7", "StandardPalletWeightKg", "20", "StandardPrice", "100");
                // The new destination's row is found by its TransportDestinationId, with a
                // trailing comma against longer ids, and its material must show the new weight 7.
                Assert.Contains("\"OrderWeight\":7", AdminScreen.Post(client, "/TransportRequestDestination/TransportRequestDestinationMaterialList", "transportRequestDestinationId",
                    AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationList", "transportRequestId", other), "\"TransportDestinationId\":" + later + ",")));
            }
        }

        /// <summary>
        /// One bidding goes through create, edit, both detail views, cancel and deny in that order.
        /// </summary>
        [Fact]
        public void BiddingIsGivenOnARequestEditedShownCancelledAndDenied()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Bid" + DateTime.UtcNow.Ticks;
                var request = NewSpotRequest(client, name);
                // pid carries the request id into the bidding create form, whose options are read
                // below.
                var create = AdminScreen.Get(client, "/TransportRequestBidding/Create?pid=" + request);
                var currency = CustomerScreenTests.FirstOption(create, "CurrencyId");
                var saved = AdminScreen.Post(client, "/TransportRequestBidding/Create", "TransportRequestId", request, "TransportRequestBiddingTypeId", CustomerScreenTests.FirstOption(create, "TransportRequestBiddingTypeId"),
                    "TotalBiddingAmount", "7500", "CurrencyId", currency, "BiddingNote", name, "save", "");
                // On failure the message shows up to 1500 characters after the validation summary.
                Assert.True(saved.Contains(Saved), Regex.Match(saved, "validation-summary.{0,1500}", RegexOptions.Singleline).Value);
                // The bidding is found in the user's own biddings by its note, which holds the
                // unique name.
                var bidding = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingMyBiddingsList", "size", "1000"), "\"BiddingNote\":\"" + name + "\"");
                // The edit form's fields are posted back with only the amount lowered from 7500 to
                // 7000.
                var edit = AdminScreen.FormOf(AdminScreen.Get(client, "/TransportRequestBidding/Edit/" + bidding), "transportrequestbidding-edit");
                AdminScreen.Set(edit, "TotalBiddingAmount", "7000");
                edit.Add(TransportVehicleScreenTests.Pair("save", ""));
                // Posted as the raw form content, so every field the edit form shows is sent.
                var revised = client.PostAsync("/TransportRequestBidding/Edit", new FormUrlEncodedContent(edit)).Result.Content.ReadAsStringAsync().Result;
                Assert.True(revised.Contains(Saved), string.Join(" ", Regex.Matches(revised, "Exception\\]: [^<]*|<li>[^<]+").Cast<Match>().Select(m => m.Value)));
                Assert.Contains("\"TotalBiddingAmount\":7000", AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingMyBiddingsList", "size", "1000"));
                Assert.Contains(name, AdminScreen.Get(client, "/TransportRequestBidding/Detail/" + bidding));
                Assert.Contains(name, AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingDetail", "biddingId", bidding));
                // The cancel must answer with success before the bidding is processed.
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingCancel", "biddingId", bidding));
                // Status 2 denies the bidding; the answer is lowered so the match does not depend
                // on how the value or key is cased.
                Assert.Contains("\"status\":true", AdminScreen.Post(client, "/TransportRequestBidding/ProcessTransportRequestBidding", "biddingId", bidding, "status", "2").ToLowerInvariant());
                // The request's bidding list must show the bidding under its denied status name.
                Assert.Contains("\"TransportRequestBiddingStatusName\":\"Reddedildi\"", AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingList", "transportRequestId", request));
            }
        }

        /// <summary>
        /// Accepting a bidding must put an order for its request in the order list.
        /// </summary>
        [Fact]
        public void AcceptedBiddingBecomesAnOrderOfTheBiddingCompany()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Accept" + DateTime.UtcNow.Ticks;
                var request = NewSpotRequest(client, name);
                var create = AdminScreen.Get(client, "/TransportRequestBidding/Create?pid=" + request);
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportRequestBidding/Create", "TransportRequestId", request, "TransportRequestBiddingTypeId", CustomerScreenTests.FirstOption(create, "TransportRequestBiddingTypeId"),
                    "TotalBiddingAmount", "6500", "CurrencyId", CustomerScreenTests.FirstOption(create, "CurrencyId"), "BiddingNote", name, "save", ""));
                // The bidding is found in the request's own bidding list by its note.
                var bidding = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingList", "transportRequestId", request), "\"BiddingNote\":\"" + name + "\"");
                // Status 1 accepts the bidding; as above, the answer is lowered before matching.
                Assert.Contains("\"status\":true", AdminScreen.Post(client, "/TransportRequestBidding/ProcessTransportRequestBidding", "biddingId", bidding, "status", "1").ToLowerInvariant());
                Assert.Contains("\"TransportRequestBiddingStatusName\":\"Kabul Edildi\"", AdminScreen.Post(client, "/TransportRequestBidding/TransportRequestBiddingList", "transportRequestId", request));
                // The trailing comma keeps a longer request id from matching.
                Assert.Contains("\"TransportRequestId\":" + request + ",", AdminScreen.Post(client, "/TransportOrder/TransportOrderList", "size", "1000"));
            }
        }

        /// <summary>
        /// A project request is built from a temporary one, gets two files, is saved and then
        /// finalized.
        /// </summary>
        [Fact]
        public void ProjectRequestIsCreatedWithItsFilesListedAndFinalized()
        {
            using (var client = AdminScreen.SignedIn())
            {
                var name = "Project" + DateTime.UtcNow.Ticks;
                // The id is read from the redirect's Location header, so the client must return
                // the redirect instead of following it.
                var created = client.GetAsync("/TransportRequest/CreateTemporaryProject").Result;
                var request = Regex.Match(created.Headers.Location.OriginalString, "/CreateProject/(\\d+)").Groups[1].Value;
                var page = AdminScreen.Get(client, "/TransportRequest/CreateProject/" + request);
                Assert.Contains("action=\"/TransportRequest/InsertTransportRequestFile\"", page);
                // One file for each of the file types 1 and 2, each uploaded first as a document
                // and then linked to the request.
                foreach (var type in new[] { "1", "2" })
                {
                    var upload = new MultipartFormDataContent();
                    // A few bytes sent as a .pdf file named after its type.
                    upload.Add(new ByteArrayContent(new byte[] { 0x25, 0x50, 0x44, 0x46, 0x0a }), "file", "file" + type + ".pdf");
                    // The upload answers with the new document's id, which the link below needs.
                    var document = Regex.Match(client.PostAsync("/Document/AsyncUpload", upload).Result.Content.ReadAsStringAsync().Result, "\"documentId\":(\\d+)").Groups[1].Value;
                    Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportRequest/InsertTransportRequestFile", "TransportRequestId", request, "TransportRequestFileTypeId", type,
                        "DocumentId", document, "Description", name));
                }
                // Two files: one for each type linked above.
                Assert.Contains("\"Total\":2", AdminScreen.Post(client, "/TransportRequest/TransportRequestFileList", "transportRequestId", request));
                // The project form as the page shows it, with only the name and dates changed
                // below.
                var form = AdminScreen.FormOf(page, "transportrequest-createproject");
                AdminScreen.Set(form, "TransportRequestName", name);
                // Starts in two days, ends in three months and expires in three days, so every
                // date lies in the future.
                AdminScreen.Set(form, "ProjectStartDate", DateTime.Today.AddDays(2).ToString("yyyy-MM-ddT09:00"));
                AdminScreen.Set(form, "ProjectEndDate", DateTime.Today.AddMonths(3).ToString("yyyy-MM-dd"));
                AdminScreen.Set(form, "TransportRequestExpireDate", DateTime.Today.AddDays(3).ToString("yyyy-MM-ddT09:00"));
                form.Add(TransportVehicleScreenTests.Pair("save", ""));
                var saved = client.PostAsync("/TransportRequest/CreateProject", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                // On failure the message gathers exception text, list items and field validation
                // errors.
                Assert.True(saved.Contains(Saved), string.Join(" ", Regex.Matches(saved, "Exception\\]: [^<]*|<li>[^<]+|validation-error\">[^<]+").Cast<Match>().Select(m => m.Value)));
                Assert.Contains("\"TransportRequestName\":\"" + name + "\"", AdminScreen.Post(client, "/TransportRequest/TransportRequestMyRequestsList", "size", "1000"));
                // Finalizing needs the saved project, so it comes after the save.
                Assert.Contains("\"Result\":true", AdminScreen.Post(client, "/TransportRequest/TransportRequestFinalize", "id", request));
                // The name and the status name must sit in the same row, since [^}]* cannot leave
                // it.
                Assert.Matches("\"TransportRequestName\":\"" + name + "\"[^}]*\"TransportRequestStatusName\":\"Kapandı\"", AdminScreen.Post(client, "/TransportRequest/TransportRequestMyRequestsList", "size", "1000"));
            }
        }

        /// <summary>
        /// A watch list entry goes through create, detail, edit and delete.
        /// </summary>
        [Fact]
        public void WatchListIsCreatedShownEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-grid=\"/TransportRequest/TransportRequestWatchListHelper\"", AdminScreen.Get(client, "/TransportRequest/WatchList"));
                var create = AdminScreen.Get(client, "/TransportRequest/WatchListCreate");
                // A new vehicle type, whose id is what identifies this entry in the list.
                var type = VehicleScreenTests.NewVehicleType(client, "Watch" + DateTime.UtcNow.Ticks);
                var owner = CustomerScreenTests.FirstOption(create, "TransportRequestOwnerCompanyId");
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportRequest/WatchListCreate", "TransportRequestOwnerCompanyId", owner, "TransportVehicleTypeId", type, "IsActive", "true", "save", ""));
                // The entry is found by its vehicle type id.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestWatchListHelper", "size", "1000"), "\"TransportVehicleTypeId\":" + type);
                Assert.Contains("Watch", AdminScreen.Get(client, "/TransportRequest/WatchListDetail/" + id));
                // The edit resends the same owner and type and turns the entry inactive.
                Assert.Contains(Saved, AdminScreen.Post(client, "/TransportRequest/WatchListEdit", "Id", id, "TransportRequestOwnerCompanyId", owner, "TransportVehicleTypeId", type, "IsActive", "false", "save", ""));
                Assert.Contains("\"IsActive\":false", AdminScreen.Post(client, "/TransportRequest/TransportRequestWatchListHelper", "size", "1000"));
                // Deleted by id; the check below then looks for the type id followed by a comma.
                AdminScreen.Post(client, "/TransportRequest/TransportRequestWatchListDelete", "id", id);
                Assert.DoesNotContain("\"TransportVehicleTypeId\":" + type + ",", AdminScreen.Post(client, "/TransportRequest/TransportRequestWatchListHelper", "size", "1000"));
            }
        }

        /// <summary>
        /// A new published spot request with a loading and an unloading destination under it and one material, made
        /// through the spot request form, open until the given time (tomorrow evening), so that an expired one can be
        /// edited; returns its id
        /// </summary>
        internal static string NewSpotRequest(HttpClient client, string name, string expire = null)
        {
            // The temporary request's id is read from the redirect's Location, so the client must
            // return the redirect and not follow it.
            var created = client.GetAsync("/TransportRequest/CreateTemporarySpot").Result;
            var request = Regex.Match(created.Headers.Location.OriginalString, "/CreateSpot/(\\d+)").Groups[1].Value;
            // The spot form must show its destination grid before destinations are added.
            Assert.Contains("id=\"transportrequestdestination-grid\"", AdminScreen.Get(client, "/TransportRequest/CreateSpot/" + request));
            var loading = DestinationScreenTests.NewDestination(client, name + "L", true, false);
            // The loading destination is passed in when the unloading one is made, which lets the
            // unloading list offer it for that loading destination.
            var unloading = DestinationScreenTests.NewDestination(client, name + "U", false, true, loading);
            // Route sequence 0 puts it first; the insert answers with the list, and the returned
            // id is that of the request destination row, not of the destination itself.
            var destination = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportRequest/TransportRequestDestinationInsert?transportRequestId=" + request,
                "TransportRequestDestinationTypeId", "2", "TransportDestinationId", loading, "TransportationRouteSequence", "0"), "\"TransportDestinationId\":" + loading);
            // The material is loaded at the request destination and names the unloading
            // destination, which brings in its row.
            NewMaterial(client, name, destination, unloading);
            var type = VehicleScreenTests.NewVehicleType(client, name);
            // The box type is made under the new vehicle type, since the form takes the two as a
            // pair.
            var box = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportVehicle/TransportVehicleBoxTypeInsert?transportVehicleTypeId=" + type, "BoxType", name, "IsActive", "true"), name);
            // Loading is planned for two days ahead and unloading for three; the expiry defaults
            // to tomorrow at 18:00 unless one is given.
            var saved = AdminScreen.Post(client, "/TransportRequest/CreateSpot", "Id", request, "TransportRequestName", name, "PlannedLoadingDateTime", DateTime.Today.AddDays(2).ToString("yyyy-MM-ddT09:00"),
                "PlannedUnloadingDateTime", DateTime.Today.AddDays(3).ToString("yyyy-MM-ddT09:00"), "TransportRequestExpireDate", expire ?? DateTime.Today.AddDays(1).ToString("yyyy-MM-ddT18:00"),
                "TransportVehicleTypeId", type, "TransportVehicleBoxTypeId", box, "TransportRequestBiddingTypeId", "10", "TransportRequestPaymentTypeId", "10", "AvailabilityId", "-2", "save", "");
            // On failure the message shows up to 1500 characters after the validation summary.
            Assert.True(saved.Contains(Saved), Regex.Match(saved, "validation-summary.{0,1500}", RegexOptions.Singleline).Value);
            return request;
        }

        /// <summary>
        /// A new material with its group, unit and product group, loaded at the request destination and unloaded at the
        /// unloading destination through the request's material form
        /// </summary>
        internal static void NewMaterial(HttpClient client, string name, string destination, string unloading)
        {
            // "M" plus the name's last ten characters, so the name must have at least ten; for
            // "Spot" plus ticks, these are the last ten digits.
            var number = "M" + name.Substring(name.Length - 10);
            // the group code is a number: UETDS takes it as the load's freight type
            var group = MaterialScreenTests.NewMaterialGroup(client, number.Substring(2));
            // The unit is keyed by the same number, so every material gets a unit of its own.
            var unit = MaterialScreenTests.NewUnit(client, number);
            Assert.Contains(Saved, AdminScreen.Post(client, "/Material/Create", "CompanyId", "1", "MaterialGroupId", group, "MaterialNumber", number, "MaterialDescription", name, "MaterialWeight", "25",
                "UnitOfMeasureId", unit, "IsActive", "true", "save", ""));
            // The material's id is found by searching on its number.
            var material = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Material/MaterialDataList", "SearchMaterialNumber", number), "\"MaterialNumber\":\"" + number + "\"");
            // A load type named by the number, so its id can be found by that name below.
            AdminScreen.Post(client, "/UETDSLoadType/Create", "LoadTypeCode", "7", "LoadTypeName", number, "save", "");
            var loadType = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UETDSLoadType/UETDSLoadTypeDataList", "SearchName", number), "\"LoadTypeName\":\"" + number + "\"");
            // The product group joins the material group, the load type and the unit, with 10 per
            // pallet.
            AdminScreen.Post(client, "/MaterialProductGroup/Create", "MaterialGroupId", group, "ProductGroupName", number, "UETDSLoadTypeId", loadType, "UnitOfMeasureId", unit, "UETDSQuantityPerPallet", "10", "save", "");
            var product = AdminScreen.IdOfRow(AdminScreen.Post(client, "/MaterialProductGroup/MaterialProductGroupDataList", "SearchProductGroupName", number), "\"ProductGroupName\":\"" + number + "\"");
            // the order weight is checked against the largest active vehicle type, so one must exist
            VehicleScreenTests.NewVehicleType(client, number);
            // Ten pallets weighing 12 in all; 12 is the total weight the weighing test checks
            // first.
            Assert.Contains("\"Success\":true", AdminScreen.Post(client, "/TransportRequestDestination/InsertTransportRequestDestinationMaterial", "TransportRequestDestinationId", destination,
                "MaterialGroupId", group, "MaterialProductGroupId", product, "MaterialId", material, "TransportTypeId", "1", "LoadingTypeId", "1", "PalletCount", "10", "OrderWeight", "12", "UnloadingTransportDestinationId", unloading));
        }
    }
}
