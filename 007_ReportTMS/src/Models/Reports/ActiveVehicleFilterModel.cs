/*
 * Holds the date range and the region, warehouse, vehicle type and category selections for the
 * active vehicle report. It also caches one option list per field, fetched per user by
 * UpdateFilters. GetList reads that cache directly, so it throws KeyNotFoundException until
 * UpdateFilters has run.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] VehicleType { get; set; }
        public string[] VehicleCategory { get; set; }
        /// <summary>
        /// Keyed by the property names (for example "Region"), not by the source names passed to
        /// GetFilter (for example "Regions").
        /// </summary>
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public ActiveVehicleFilterModel()
        {
            _List = new Dictionary<string, List<SelectFilterModel>>();
        }
        public List<SelectFilterModel> GetList(string key)
        {
            return _List[key];
        }
        public void UpdateFilters(int userId)
        {
            // Clearing first avoids the ArgumentException that Dictionary.Add throws when the same
            // key is added twice.
            _List.Clear();
            _List.Add("Region", DatabaseHelper.GetFilter("Regions", userId));
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse", userId));
            _List.Add("VehicleType", DatabaseHelper.GetFilter("VehicleType", userId));
            _List.Add("VehicleCategory", DatabaseHelper.GetFilter("VehicleCategory", userId));
        }
    }
}
