/*
 * Holds the region, warehouse and current-account selections for the active vehicle current
 * account report, plus one cached option list per field loaded through DatabaseHelper.GetFilter
 * for a given user. UpdateFilters must run before GetList, since the cache starts empty and a
 * missing key makes GetList throw KeyNotFoundException.
 */
using ReportTMS.Helpers;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleCurrentAccountFilterModel
    {
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] CurrentAccount { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public ActiveVehicleCurrentAccountFilterModel()
        {
            _List = new Dictionary<string, List<SelectFilterModel>>();
        }
        public List<SelectFilterModel> GetList(string key)
        {
            return _List[key];
        }
        public void UpdateFilters(int userId)
        {
            // Clearing first lets UpdateFilters run more than once, because Dictionary.Add throws
            // on a key already present.
            _List.Clear();
            _List.Add("Region", DatabaseHelper.GetFilter("Regions", userId));
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse", userId));
            _List.Add("CurrentAccount", DatabaseHelper.GetFilter("VehicleCurrentAccount", userId));
        }
    }
}
