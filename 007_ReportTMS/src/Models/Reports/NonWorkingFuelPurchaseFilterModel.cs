/*
 * Holds the date range and the region, warehouse, plate and reason selections for the non-working
 * fuel purchase report. It also caches one option list per field, loaded per user by
 * UpdateFilters. GetList reads the cache directly, so calling it first, or with another key,
 * throws KeyNotFoundException.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingFuelPurchaseFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] VehiclePlate { get; set; }
        public string[] Reason { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public NonWorkingFuelPurchaseFilterModel()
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
            _List.Add("VehiclePlate", DatabaseHelper.GetFilter("Vehicle", userId));
            // Reason options are loaded from the "VehicleStatus" source, the same source
            // NonWorkingFilterModel uses for its reasons.
            _List.Add("Reason", DatabaseHelper.GetFilter("VehicleStatus", userId));
        }
    }
}
