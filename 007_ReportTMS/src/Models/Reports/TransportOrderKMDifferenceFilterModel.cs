/*
 * Holds the year range and the region, warehouse and customer choices of the monthly km difference
 * report, with the option lists for its select boxes. UpdateFilters loads those lists for one user
 * and GetList reads them back, so UpdateFilters must run first on each instance.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// Filter state for the monthly km difference, in whole years.
    /// </summary>
    public class TransportOrderKMDifferenceFilterModel
    {
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] Customer { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public TransportOrderKMDifferenceFilterModel()
        {
            _List = new Dictionary<string, List<SelectFilterModel>>();
        }
        public List<SelectFilterModel> GetList(string key)
        {
            // Throws KeyNotFoundException for any key that UpdateFilters has not added.
            return _List[key];
        }
        public void UpdateFilters(int userId)
        {
            _List.Clear();
            _List.Add("Region", DatabaseHelper.GetFilter("Regions", userId));
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse", userId));
            _List.Add("Customer", DatabaseHelper.GetFilter("Customers", userId));
        }
    }
}
