/*
 * One non-working day for a vehicle, with its region, warehouse, reason and current account name.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public DateTime NonWorkingDate { get; set; }
        public string VehiclePlateNumber { get; set; }
        public string Reason { get; set; }
        public string CurrentAccountName { get; set; }
    }
}
