/*
 * Groups the transport order comparison filters and rows with three arrays of monthly, regional
 * and customer totals. All three share one entry type.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class TransportOrderComparisonReportModel
    {
        public TransportOrderComparisonFilterModel Filters { get; set; }
        public List<TransportOrderComparisonListModel> Records { get; set; }
        public ComparisonDetailModel[] CountsByMonth { get; set; }
        public ComparisonDetailModel[] CountsByRegion { get; set; }
        public ComparisonDetailModel[] CountsByCustomer { get; set; }
    }
    /// <summary>
    /// Carries date, region, warehouse and customer fields together with TotalOrderCount, so the
    /// same type serves each of the three groupings.
    /// </summary>
    public class ComparisonDetailModel
    {
        public DateTime Date { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public int TotalOrderCount { get; set; }
    }
}
