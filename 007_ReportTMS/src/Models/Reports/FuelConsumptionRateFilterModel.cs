/*
 * Holds the date range and the region, warehouse, plate and vehicle type selections for the fuel
 * consumption rate report. It also caches one option list per field, loaded per user by
 * UpdateFilters. GetList reads the cache directly and throws KeyNotFoundException for a key that
 * has not been loaded.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class FuelConsumptionRateFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] VehiclePlate { get; set; }
        public string[] VehicleType { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public FuelConsumptionRateFilterModel()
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
            // Plate options come from the "Vehicle" source and are stored under "VehiclePlate", so
            // callers look them up with that key.
            _List.Add("VehiclePlate", DatabaseHelper.GetFilter("Vehicle", userId));
            _List.Add("VehicleType", DatabaseHelper.GetFilter("VehicleType", userId));
        }
    }
}
