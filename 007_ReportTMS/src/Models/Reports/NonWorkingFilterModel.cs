/*
 * Holds the date range and the region, warehouse, reason and plate selections for the non-working
 * vehicle report, and caches one option list per field for a user. UpdateFilters clears the cache
 * and reloads it, and GetList reads from it, so GetList throws KeyNotFoundException until
 * UpdateFilters has run.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] Reason { get; set; }
        public string[] VehiclePlate { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public NonWorkingFilterModel()
        {
            _List = new Dictionary<string, List<SelectFilterModel>>();
        }
        public List<SelectFilterModel> GetList(string key)
        {
            return _List[key];
        }
        public void UpdateFilters(int userId)
        {
            _List.Clear();
            _List.Add("Region", DatabaseHelper.GetFilter("Regions", userId));
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse", userId));
            // Reason options are loaded from the "VehicleStatus" source but stored under the key
            // "Reason".
            _List.Add("Reason", DatabaseHelper.GetFilter("VehicleStatus",userId));
            _List.Add("VehiclePlate", DatabaseHelper.GetFilter("Vehicle",userId));
        }
    }
}
