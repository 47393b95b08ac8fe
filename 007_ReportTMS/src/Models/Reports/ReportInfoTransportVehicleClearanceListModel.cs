/*
 * One set of totals for transport vehicle clearance: counts, salary, fuel needed, purchased and
 * the difference, clearance amount, expenses, kilometres and non-working days.
 */
namespace ReportTMS.Models.Reports
{
    public class ReportInfoTransportVehicleClearanceListModel
    {
        public int Count { get; set; }
        public decimal Salary { get; set; }
        public int TotalTransportCount { get; set; }
        public decimal TotalFuelNeed { get; set; }
        public decimal TotalFuelPurchased { get; set; }
        /// <summary>
        /// Stored as a separate field rather than derived from the need and purchase totals here.
        /// </summary>
        public decimal TotalFuelDifference { get; set; }
        public decimal SelectedFuelPurchased { get; set; }
        public decimal TotalClearanceAmount { get; set; }
        public decimal Expenses { get; set; }
        public int TotalActualKM { get; set; }
        public int TotalExtraKM { get; set; }
        public int NonWorkingDaysCount { get; set; }
    }
}
