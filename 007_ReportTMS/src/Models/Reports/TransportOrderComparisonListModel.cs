/*
 * One monthly transport order row for a region, customer and warehouse on a date.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class TransportOrderComparisonListModel
    {
        public DateTime Date { get; set; }
        public string Region { get; set; }
        public string CustomerName { get; set; }
        public string Warehouse { get; set; }
        public int MonthlyTransportOrderCount { get; set; }
        /// <summary>
        /// This is a double, while MonthlyTransportOrderCount is an int.
        /// </summary>
        public double TransportOrder { get; set; }
    }
}
