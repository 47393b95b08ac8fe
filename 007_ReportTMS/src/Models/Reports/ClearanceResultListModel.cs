/*
 * One clearance result row for a customer and warehouse over a clearance date range. Money totals
 * and rates are decimal, while transfer counts and kilometres are int.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class ClearanceResultListModel
    {
        public DateTime ClearanceFromDate { get; set; }
        public DateTime ClearanceToDate { get; set; }
        public string Customer { get; set; }
        public string Warehouse { get; set; }
        public decimal TotalFuelPurchased { get; set; }
        public decimal TotalClearanceAmount { get; set; }
        public decimal TotalCost { get; set; }
        public decimal TotalIncome { get; set; }
        public decimal Revenue { get; set; }
        public decimal DistributionRate { get; set; }
        /// <summary>
        /// These three rates are nullable, so a missing rate stays null instead of reading as 0.
        /// The other numbers default to 0.
        /// </summary>
        public decimal?  ResultReturnRate { get; set; }
        public decimal? LastYearResultReturnRate { get; set; }
        public decimal? LastYearTotalRate { get; set; }
        public int TotalTransferCount { get; set; }
        public int TotalActualKM { get; set; }
        public int TotalExtraKM { get; set; }
    }
}
