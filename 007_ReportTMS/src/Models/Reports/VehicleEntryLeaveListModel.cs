/*
 * A plain data row with no logic. Both dates are nullable, so a row may lack either one.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// A vehicle that entered or left the fleet.
    /// </summary>
    public class VehicleEntryLeaveListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string VehiclePlateNumber { get; set; }
        public string VehicleType { get; set; }
        public string VehicleCategory { get; set; }
        public DateTime? VehicleEntryDate { get; set; }
        public DateTime? VehicleLeaveDate { get; set; }
        public string LeaveReason { get; set; }
        public string CurrentAccountName { get; set; }
    }
}
