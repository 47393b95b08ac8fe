/*
 * Holds the date range and the region, warehouse, destination, plate and customer selections for
 * the settlement report. It also caches option lists per user, which UpdateFilters fills and
 * GetList reads. GetList throws KeyNotFoundException for any key that UpdateFilters did not load.
 */
using System;
using System.Collections.Generic;
using ReportTMS.Helpers;
namespace ReportTMS.Models.Reports
{
    public class SettlementFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        /// <summary>
        /// No option list is loaded for TransportDestination, so GetList("TransportDestination")
        /// throws KeyNotFoundException.
        /// </summary>
        public string[] TransportDestination { get; set; }
        public string[] VehiclePlate { get; set; }
        public string[] Customer { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public SettlementFilterModel()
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
            _List.Add("Region", DatabaseHelper.GetFilter("Regions",userId));
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse", userId));
            // Plate options come from the "VehicleWithAllWarehouses" source and are stored under
            // "VehiclePlate".
            _List.Add("VehiclePlate", DatabaseHelper.GetFilter("VehicleWithAllWarehouses", userId));
            _List.Add("Customer", DatabaseHelper.GetFilter("Customers", userId));
        }
    }
}
