/*
 * Drives the admin program's directory screens over HTTP with a signed-in client and checks the
 * returned HTML and JSON for grid markers, saved-form redirects and row contents. Each test builds
 * names from the tick count, so its rows do not collide with rows left by earlier runs or by other
 * tests. The ids read from list answers feed the later edit, insert and delete calls, so the steps
 * in each test must run in their written order. IsoCode and NewTown are internal so that other
 * test classes can build countries and towns the same way.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The directory screens over HTTP: countries with their cities and towns, regions, units of measure
    /// and transportation licences
    /// </summary>
    public class DirectoryScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// A redirect's body: what a form that saved answers
        /// </summary>
        internal const string Saved = "Object moved";

        /// <summary>
        /// Walks one country through its whole life: create, find its id, edit, add a coded city
        /// and its town, add two codeless cities with their own towns, then delete.
        /// </summary>
        [Fact]
        public void CountryIsCreatedEditedAndDeletedWithItsCitiesAndTowns()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"country-grid\"", AdminScreen.Get(client, "/Country/List"));
                // The tick count makes the name unique per run; the same name is later used to
                // search for the row and, with "E" appended, as the edited name.
                var name = "Country" + DateTime.UtcNow.Ticks;
                var code = IsoCode();
                Assert.Contains(Saved, AdminScreen.Post(client, "/Country/Create", "CountryName", name, "TwoLetterIsoCode", code, "IsActive", "true", "save", ""));
                // The list is searched by the unique name, and the id of the matching row drives
                // every later step of this test.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/CountryList", "SearchName", name), "\"CountryName\":\"" + name + "\"");

                Assert.Contains("id=\"city-grid\"", AdminScreen.Get(client, "/Country/Edit/" + id));
                Assert.Contains(Saved, AdminScreen.Post(client, "/Country/Edit", "Id", id, "CountryName", name + "E", "TwoLetterIsoCode", code, "IsActive", "true", "save", ""));
                // The search still uses the old name, so this check relies on the search matching
                // the edited row, whose name begins with the old one.
                Assert.Contains("\"CountryName\":\"" + name + "E\"", AdminScreen.Post(client, "/Country/CountryList", "SearchName", name));

                // The last ten characters of the name are all tick digits, which gives a per-run
                // city code; the insert's own answer already holds the new row, so its id is read
                // from there.
                var cityId = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/CityInsert?countryId=" + id, "CityName", "City" + name, "CityCode", name.Substring(name.Length - 10), "DisplayOrder", "1"), "\"CityName\":\"City" + name + "\"");
                AdminScreen.Post(client, "/Country/TownInsert?cityId=" + cityId, "TownName", "Town" + name, "TownCode", name.Substring(name.Length - 10));
                Assert.Contains("\"TownName\":\"Town" + name + "\"", AdminScreen.Post(client, "/Country/TownList?cityId=" + cityId));
                // With a cityId in the query, the edit page must also render the town grid of that
                // city.
                Assert.Contains("id=\"town-grid\"", AdminScreen.Get(client, "/Country/Edit/" + id + "?cityId=" + cityId));
                // two cities without a code list their own towns
                foreach (var other in new[] { "A", "B" })
                {
                    // No CityCode is sent, so the two codeless cities in this loop must be
                    // accepted side by side and each keep its own town.
                    var otherId = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/CityInsert?countryId=" + id, "CityName", other + "City" + name, "DisplayOrder", "2"), "\"CityName\":\"" + other + "City" + name + "\"");
                    AdminScreen.Post(client, "/Country/TownInsert?cityId=" + otherId, "TownName", other + "Town" + name);
                    Assert.Contains("\"TownName\":\"" + other + "Town" + name + "\"", AdminScreen.Post(client, "/Country/TownList?cityId=" + otherId));
                }

                AdminScreen.Post(client, "/Country/CountryDelete", "id", id);
                // The name is contained in the edited name as well, so one DoesNotContain covers
                // the row whether or not the edit took.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Country/CountryList", "SearchName", name));
            }
        }

        [Fact]
        public void CountryWithTheIsoCodeOfAnotherIsRefused()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The same code is used for both creates, so the second save must fail and
                // re-render the form with a validation summary instead of redirecting.
                var code = IsoCode();
                Assert.Contains(Saved, AdminScreen.Post(client, "/Country/Create", "CountryName", "Country" + DateTime.UtcNow.Ticks, "TwoLetterIsoCode", code, "IsActive", "true", "save", ""));
                var page = AdminScreen.Post(client, "/Country/Create", "CountryName", "Country" + DateTime.UtcNow.Ticks, "TwoLetterIsoCode", code, "IsActive", "true", "save", "");
                Assert.Contains("validation-summary-errors", page);
            }
        }

        [Fact]
        public void RegionIsCreatedEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"region-grid\"", AdminScreen.Get(client, "/Region/List"));
                Assert.Contains("name=\"save\"", AdminScreen.Get(client, "/Region/Create"));
                var name = "Region" + DateTime.UtcNow.Ticks;
                // The region needs an existing country, city and town, made fresh here so the town
                // feed below has a known answer.
                var town = NewTown(client);
                // The create page's town dropdown names its feed URL in data-parent-feed; the
                // capture group takes that URL from the HTML.
                var feed = Regex.Match(AdminScreen.Get(client, "/Region/Create"), "data-parent=\"CityId\" data-parent-feed=\"([^\"]+)\"").Groups[1].Value;
                // The URL comes HTML-encoded, so &amp; is restored to & and the city id is
                // appended as the feed's last value; the answer must list the new town's id.
                Assert.Contains("\"id\":\"" + town[2] + "\"", AdminScreen.Post(client, feed.Replace("&amp;", "&") + town[1]));
                Assert.Contains(Saved, AdminScreen.Post(client, "/Region/Create", "Name", name, "Address", "Adres 1", "CountryId", town[0], "CityId", town[1], "TownId", town[2], "Latitude", "41.0", "Longitude", "29.0", "save", ""));
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Region/RegionList", "SearchName", name), "\"Name\":\"" + name + "\"");
                Assert.Contains(name, AdminScreen.Get(client, "/Region/Detail/" + id));
                // The edit resends every field along with the Id, changing only the name and the
                // address.
                Assert.Contains(Saved, AdminScreen.Post(client, "/Region/Edit", "Id", id, "Name", name + "E", "Address", "Adres 2", "CountryId", town[0], "CityId", town[1], "TownId", town[2], "Latitude", "41.0", "Longitude", "29.0", "save", ""));
                Assert.Contains("\"Name\":\"" + name + "E\"", AdminScreen.Post(client, "/Region/RegionList", "SearchName", name));
                // Deletion here answers JSON rather than a redirect, so success is read from its
                // "success" flag.
                Assert.Contains("\"success\":true", AdminScreen.Post(client, "/Region/DeleteItem", "id", id));
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/Region/RegionList", "SearchName", name));
            }
        }

        [Fact]
        public void UnitOfMeasureIsInsertedUpdatedAndDeletedInItsGrid()
        {
            using (var client = AdminScreen.SignedIn())
            {
                // The data-gridedit marker shows that the list page edits units inline in its grid
                // rather than on separate forms.
                Assert.Contains("data-gridedit=\"unitofmeasure-grid\"", AdminScreen.Get(client, "/UnitOfMeasure/List"));
                var name = "Unit" + DateTime.UtcNow.Ticks;
                var code = name.Substring(name.Length - 6);
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureInsert", "MeasureName", name, "MeasureCode", code, "IsWeight", "true", "IsActive", "true");
                // A page size of 1000 asks for a page large enough to include the new row, since
                // this list is not searched by name.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureList", "size", "1000"), "\"MeasureName\":\"" + name + "\"");
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureUpdate", "Id", id, "MeasureName", name + "E", "MeasureCode", code, "IsActive", "true");
                Assert.Contains("\"MeasureName\":\"" + name + "E\"", AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureList", "size", "1000"));
                AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureDelete", "id", id);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/UnitOfMeasure/UnitOfMeasureList", "size", "1000"));
            }
        }

        [Fact]
        public void TransportationLicenseIsInsertedAndUpdatedInItsGridAndFeedsItsDropDown()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("data-gridedit=\"transportationlicense-grid\"", AdminScreen.Get(client, "/TransportationLicense/List"));
                var name = "License" + DateTime.UtcNow.Ticks;
                // The licence code is the last eight tick digits of the name.
                AdminScreen.Post(client, "/TransportationLicense/TransportationLicenseInsert", "LicenseName", name, "LicenseCode", name.Substring(name.Length - 8), "IsActive", "true");
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/TransportationLicense/TransportationLicenseList", "size", "1000"), "\"LicenseName\":\"" + name + "\"");
                AdminScreen.Post(client, "/TransportationLicense/TransportationLicenseUpdate", "Id", id, "LicenseName", name + "E", "LicenseCode", name.Substring(name.Length - 8), "IsActive", "true");
                // The dropdown feed, called with an empty label and selectedId 0, must already
                // carry the edited name. No delete follows, so the licence stays in place.
                Assert.Contains(name + "E", AdminScreen.Post(client, "/TransportationLicense/AllTransportationLicenses", "label", "", "selectedId", "0"));
            }
        }

        /// <summary>
        /// A two-character country code that no other country is likely to hold
        /// </summary>
        internal static string IsoCode()
        {
            // System.Random is not thread-safe, and this shared instance can be reached from tests
            // in other classes that run in parallel, so each draw is locked. Next's upper bound is
            // exclusive, so each character is one of 0xA000 − 0x4E00 = 20992 values, about 440
            // million pairs in all.
            lock (Random)
                return new string(new[] { (char)Random.Next(0x4E00, 0xA000), (char)Random.Next(0x4E00, 0xA000) });
        }

        private static readonly Random Random = new Random();

        /// <summary>
        /// Country, city and town ids of a new town, made through the country screen
        /// </summary>
        internal static string[] NewTown(HttpClient client)
        {
            // One tick-based name is used for the country, the city and the town alike, and the
            // last ten digits of that name serve as both codes.
            var name = "Place" + DateTime.UtcNow.Ticks;
            // IsoCode keeps the country clear of the duplicate-code refusal that
            // CountryWithTheIsoCodeOfAnotherIsRefused shows.
            AdminScreen.Post(client, "/Country/Create", "CountryName", name, "TwoLetterIsoCode", IsoCode(), "IsActive", "true", "save", "");
            var country = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/CountryList", "SearchName", name), "\"CountryName\":\"" + name + "\"");
            var city = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/CityInsert?countryId=" + country, "CityName", name, "CityCode", name.Substring(name.Length - 10), "DisplayOrder", "1"), "\"CityName\":\"" + name + "\"");
            var town = AdminScreen.IdOfRow(AdminScreen.Post(client, "/Country/TownInsert?cityId=" + city, "TownName", name, "TownCode", name.Substring(name.Length - 10)), "\"TownName\":\"" + name + "\"");
            // Callers index this result as [0] country, [1] city and [2] town.
            return new[] { country, city, town };
        }
    }
}
