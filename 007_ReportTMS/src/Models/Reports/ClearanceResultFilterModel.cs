/*
 * Holds the date range and the customer, warehouse and region selections for the clearance result
 * report, and caches option lists per user. UpdateFilters fills the cache and GetList reads it, so
 * GetList has to be called after UpdateFilters.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ClearanceResultFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Customer { get; set; }
        public string[] Warehouse { get; set; }
        public string[] Region { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public ClearanceResultFilterModel()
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
            _List.Add("Customer", DatabaseHelper.GetFilter("Customers", userId));
            // Warehouse options are stored under "WarehouseByCostumer", not "Warehouse", so
            // GetList("WarehouseByCostumer") returns them and GetList("Warehouse") throws
            // KeyNotFoundException.
            _List.Add("WarehouseByCostumer", DatabaseHelper.GetFilter("WarehouseByCostumer", userId));
            _List.Add("Region", DatabaseHelper.GetFilter("Regions", userId));
        }
    }
}
