using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// The vehicle clearance page and its JSON.
    /// </summary>
    public class TransportVehicleClearanceReportModel
    {
        public TransportVehicleClearanceFilterModel Filters { get; set; }
        public List<TransportVehicleClearanceListModel> Records { get; set; }
    }

    /// <summary>
    /// The rows of one clearance balance (clearance, plate, account, vehicle), one per formula parameter and destination.
    /// </summary>
    public class FormulaListModel
    {
        public int TransportVehicleClearanceId { get; set; }
        public string PlateNumber { get; set; }
        public int TransportVehicleId { get; set; }
        public string ClearanceAccount { get; set; }
        public int TotalTransportCount { get; set; }
        public List<TransportVehicleClearanceListModel> formulaList { get; set; }
    }

    /// <summary>
    /// The clearance totals, formatted for display.
    /// </summary>
    public class TransportVehicleClearanceDtModel
    {
        public int count { get; set; }
        public string Salary { get; set; }
        public string TotalTransportCount { get; set; }
        public string TotalFuelNeed { get; set; }
        public string TotalFuelPurchased { get; set; }
        public string TotalFuelDifference { get; set; }
        public string SelectedFuelPurchased { get; set; }
        public string TotalClearanceAmount { get; set; }
        public string Expenses { get; set; }
        public string TotalActualKm { get; set; }
        public string TotalExtraKm { get; set; }
        public string NonWorkingDaysCount { get; set; }
    }
}
