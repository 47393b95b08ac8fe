using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// The last day's row per warehouse with the month's totals per warehouse, region and customer.
    /// </summary>
    public class TransportPerformanceReportModel
    {
        public TransportPerformanceFilterModel Filters { get; set; }
        public List<TransportPerformanceListModel> Records { get; set; }
        public List<TransportPerformanceDetailsModel> TotalByWarehouse { get; set; }
        public List<TransportPerformanceGraphModel> TotalByRegion { get; set; }
        public List<TransportPerformanceGraphModel> TotalByCustomer { get; set; }
    }

    /// <summary>
    /// A warehouse's month totals.
    /// </summary>
    public class TransportPerformanceDetailsModel
    {
        public string Warehouse { get; set; }
        public int TotalRegisteredVehicle { get; set; }
        public int CumulativeOrderCount { get; set; }
        public int LastWorkedVehicleCount { get; set; }
        public int SumWorkedVehicleCount { get; set; }
    }

    /// <summary>
    /// A region's or customer's last-day and month order counts.
    /// </summary>
    public class TransportPerformanceGraphModel
    {
        public string Region { get; set; }
        public string Customer { get; set; }
        public int OrderCount { get; set; }
        public int CumulativeOrderCount { get; set; }
    }
}
