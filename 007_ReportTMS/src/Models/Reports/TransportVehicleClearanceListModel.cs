/*
 * A flat data row with no logic. Each row carries one formula parameter's calculated value for one
 * destination, next to the clearance, vehicle, fuel, distance and salary figures it goes with.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// A clearance balance row per formula parameter and destination; the first 27 columns are the Excel export's.
    /// </summary>
    public class TransportVehicleClearanceListModel
    {
        public string ApprovedName { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string ClearanceAccount { get; set; }
        public string VehicleOwnership { get; set; }
        public string Company { get; set; }
        public string LicenseOwnerName { get; set; }
        public string CurrentWarehouse { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string VehicleType { get; set; }
        public string VehicleCategory { get; set; }
        public string PlateNumber { get; set; }
        public decimal Salary { get; set; }
        public int TotalTransportCount { get; set; }
        public decimal TotalFuelNeed { get; set; }
        public decimal TotalFuelPurchased { get; set; }
        public decimal TotalFuelDifference { get; set; }
        public decimal SelectedFuelPurchased { get; set; }
        public decimal SelectedFuelPurchasedFurthestKm { get; set; }
        public decimal TotalClearanceAmount { get; set; }
        public decimal Expenses { get; set; }
        public int TotalActualKM { get; set; }
        public int TotalExtraKM { get; set; }
        public decimal FuelUnitPrice { get; set; }
        public decimal MaxConsumptionRate { get; set; }
        public int NonWorkingDaysCount { get; set; }
        /// <summary>
        /// The 27 export columns end with the property above. This property and the ones below
        /// identify the row and hold its per-parameter value, so a property added above this line
        /// becomes one of the first 27 and shifts the export.
        /// </summary>
        public int TransportVehicleClearanceId { get; set; }
        public bool IsRegisteredWarehouse { get; set; }
        public int FormulaParameterId { get; set; }
        public string FormulaParameterName { get; set; }
        /// <summary>
        /// Read together with FormulaParameterId, FormulaParameterName and DestinationName: these
        /// are the fields that tell apart the rows built for one clearance.
        /// </summary>
        public decimal CalculatedValue { get; set; }
        public string DestinationName { get; set; }
        public int TransportVehicleId { get; set; }
    }
}
