/*
 * One fuel purchase on a non-working vehicle: its region, warehouse, plate and transaction date,
 * the purchase and amount as decimals, and the reason.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingFuelPurchaseListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string VehiclePlateNumber { get; set; }
        public DateTime TransactionDate { get; set; }
        public decimal FuelPurchase { get; set; }
        public decimal FuelAmount { get; set; }
        public string Reason { get; set; }
    }
}
