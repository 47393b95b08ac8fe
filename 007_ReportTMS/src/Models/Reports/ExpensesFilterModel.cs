/*
 * Holds the expense report's filter state: separate transport order and expense date ranges,
 * multi-select arrays for region, warehouse, plate, vehicle type, expense type and category, and
 * single free-text order and waybill numbers. UpdateFilters loads six option lists for the current
 * user into a private cache, which GetList reads by key. Calling GetList before UpdateFilters, or
 * with an unlisted key, throws KeyNotFoundException.
 */
using ReportTMS.Helpers;
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ExpensesFilterModel
    {
        public DateTime TransportOrderStartDate { get; set; }
        public DateTime TransportOrderEndDate { get; set; }
        public string[] Region { get; set; }
        public string[] Warehouse { get; set; }
        public string[] VehiclePlate { get; set; }
        /// <summary>
        /// These two fields are single strings rather than arrays, and UpdateFilters loads no
        /// option list for them, so GetList has no key for either.
        /// </summary>
        public string TransportOrderNumber { get; set; }
        public string WaybillNumber { get; set; }
        public string[] VehicleType { get; set; }
        public string[] ExpenseType { get; set; }
        public string[] ExpenseCategory { get; set; }
        public DateTime ExpensesStartDate { get; set; }
        public DateTime ExpensesEndDate { get; set; }
        private Dictionary<string, List<SelectFilterModel>> _List { get; set; }
        public ExpensesFilterModel()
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
            // Plate options come from the "VehicleWithAllAuthorizedWarehoues" source but are
            // stored under the key "VehiclePlate".
            _List.Add("VehiclePlate", DatabaseHelper.GetFilter("VehicleWithAllAuthorizedWarehoues", userId));
            _List.Add("VehicleType", DatabaseHelper.GetFilter("VehicleType", userId));
            _List.Add("ExpenseType", DatabaseHelper.GetFilter("ExpenseType", userId));
            _List.Add("ExpenseCategory", DatabaseHelper.GetFilter("ExpenseCategory", userId));
        }


    }
}
