/*
 * A plain data row with no logic of its own. The counts are whole numbers, but both cumulative
 * rates are held as text, so whatever fills the row decides how they are formatted.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// A day of a warehouse: orders, vehicles that worked and registered vehicles.
    /// </summary>
    public class TransportPerformanceListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string Customer { get; set; }
        public DateTime MonthInformationDate { get; set; }
        public DateTime LastTransportDate { get; set; }
        public int TotalRegisteredVehicle { get; set; }
        public int WorkedVehicle { get; set; }
        public int TotalOrderCount { get; set; }
        public int CumulativeOrderCount { get; set; }
        public string CumulativeWorkedVehicleRate { get; set; }
        public string CumulativeRegisteredVehicleRate { get; set; }
    }
}
