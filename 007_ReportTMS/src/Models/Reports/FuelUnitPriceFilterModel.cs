/*
 * Holds the date range and the city and warehouse selections for the fuel unit price report, and
 * caches option lists per user. UpdateFilters has to run before GetList can find any key.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class FuelUnitPriceFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] City { get; set; }
        public string[] Warehouse { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public FuelUnitPriceFilterModel()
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
            _List.Add("City", DatabaseHelper.GetFilter("Cities", userId));
            // Warehouse options are stored under "WarehouseByCity", so GetList("Warehouse") throws
            // KeyNotFoundException.
            _List.Add("WarehouseByCity", DatabaseHelper.GetFilter("WarehouseByCity", userId));
        }
    }
}
