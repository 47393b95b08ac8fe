/*
 * A plain data row with no logic. The date and the time are two separate DateTime properties, and
 * every kilometre figure is a whole number.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// A waybill, in the Excel export's column order.
    /// </summary>
    public class WaybillListModel
    {
        public DateTime WaybillDate { get; set; }
        public DateTime WaybillTime { get; set; }
        public string WaybillStatus { get; set; }
        public string TransportOrderNumber { get; set; }
        public string WaybillNumber { get; set; }
        public string WaybillTypeName { get; set; }
        public string VehiclePlateNumber { get; set; }
        public string TransportVehicleType { get; set; }
        public string VehicleOwnership { get; set; }
        public string ServiceCode { get; set; }
        public int VehicleLeaveKM { get; set; }
        public int VehicleReturnKM { get; set; }
        /// <summary>
        /// Stored as given rather than worked out from VehicleLeaveKM and VehicleReturnKM, so
        /// whatever fills the row has to keep the three in step.
        /// </summary>
        public int DifferenceKM { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string TransferType { get; set; }
        public string Stores { get; set; }
        public int ExtraKM { get; set; }
        public int FurthestKM { get; set; }
        public string DriverName { get; set; }
        public int StationCount { get; set; }
    }
}
