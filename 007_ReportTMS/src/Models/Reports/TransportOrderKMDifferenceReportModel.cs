using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// Monthly km differences with their totals per month, region and customer.
    /// </summary>
    public class TransportOrderKMDifferenceReportModel
    {
        public TransportOrderKMDifferenceFilterModel Filters { get; set; }
        public List<TransportOrderKMDifferenceListModel> Records { get; set; }
        public KMDifferenceDetailModel[] CountsByMonth { get; set; }
        public KMDifferenceDetailModel[] CountsByRegion { get; set; }
        public KMDifferenceDetailModel[] CountsByCustomer { get; set; }
    }

    /// <summary>
    /// A km difference total of one grouping.
    /// </summary>
    public class KMDifferenceDetailModel
    {
        public DateTime Date { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public int TotalKMDifference { get; set; }
    }
}
