using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// Actual less planned km of a month, warehouse and customer.
    /// </summary>
    public class TransportOrderKMDifferenceListModel
    {
        public DateTime Date { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public int MonthlyTotalKMDifference { get; set; }
    }
}
