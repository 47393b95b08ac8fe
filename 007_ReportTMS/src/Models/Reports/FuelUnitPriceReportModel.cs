/*
 * Groups the fuel unit price filters and rows with two arrays of the same entry type, one grouped
 * by year and one by month.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class FuelUnitPriceReportModel
    {
        public FuelUnitPriceFilterModel Filters { get; set; }
        public List<FuelUnitPriceListModel> Records { get; set; }
        public FuelUnitPriceReportModelDetailsModel[] GroupedByYears { get; set; }
        public FuelUnitPriceReportModelDetailsModel[] GroupedByMonths { get; set; }
    }
    /// <summary>
    /// Has the same fields as FuelUnitPriceListModel and is shared by both grouped arrays.
    /// </summary>
    public class FuelUnitPriceReportModelDetailsModel
    {
        public DateTime PriceDate { get; set; }
        public string City { get; set; }
        public string Warehouse { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
