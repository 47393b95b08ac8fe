/*
 * One expense line: the region, warehouse, transport order, waybill and vehicle it belongs to,
 * with its type, category, date, amount and comment.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class ExpensesListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public DateTime TransportOrderDate { get; set; }
        public string TransportOrderNumber { get; set; }
        public string WaybillNumber { get; set; }
        public string VehiclePlateNumber { get; set; }
        public string TransportVehicleType { get; set; }
        public string TransportVehicleCategory { get; set; }
        public string ExpenseType { get; set; }
        /// <summary>
        /// ExpenseDate is kept apart from TransportOrderDate, matching the two separate date ranges
        /// in ExpensesFilterModel.
        /// </summary>
        public DateTime ExpenseDate { get; set; }
        public decimal ExpenseAmount { get; set; }
        public string Comment { get; set; }
        public string ExpenseCategory { get; set; }
    }
}
