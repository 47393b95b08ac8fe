/*
 * One fuel unit price for a city and warehouse on a given date.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class FuelUnitPriceListModel
    {
        public DateTime PriceDate { get; set; }
        public string City { get; set; }
        public string Warehouse { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
