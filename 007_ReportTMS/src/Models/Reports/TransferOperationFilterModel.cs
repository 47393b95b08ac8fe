/*
 * Holds the date range and the warehouse, region and customer selections for the transfer
 * operation report, and caches option lists per user. UpdateFilters has to run before GetList,
 * because GetList throws KeyNotFoundException for any key not yet loaded.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class TransferOperationFilterModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string[] Warehouse { get; set; }
        public string[] Region { get; set; }
        public string[] Customer { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public TransferOperationFilterModel()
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
            _List.Add("Warehouse", DatabaseHelper.GetFilter("Warehouse",userId));
            _List.Add("Customer", DatabaseHelper.GetFilter("Customers", userId));
        }
    }
}
