/*
 * Plain classes that Json.NET fills from GeoNames JSON replies. Each wrapper maps the reply's
 * "geonames" array to items, and Cities and Towns also take totalResultsCount. CountryItem and
 * SubItem hold the per-entry fields, matched by property name.
 */
using System.Collections.Generic;

namespace CaldeTec.Services.Directory
{
    public class Countries
    {

        [Newtonsoft.Json.JsonProperty("geonames")]
        public IList<CountryItem> items { get; set; }
    }

    public class Cities
    {

        [Newtonsoft.Json.JsonProperty("geonames")]
        public IList<SubItem> items { get; set; }


        public int totalResultsCount { get; set; }

    }

    public class Towns
    {

        [Newtonsoft.Json.JsonProperty("geonames")]
        public IList<SubItem> items { get; set; }


        public int totalResultsCount { get; set; }

    }

    public class CountryItem
    {
        public int geonameId { get; set; }
        public string countryCode { get; set; }
        public string countryName { get; set; }
    }

    public class SubItem
    {
        public int geonameId { get; set; }
        public string name { get; set; }
    }
}
