/*
 * A plain data row with no logic of its own. Amounts are decimals, and the clearance amount and
 * its VAT are kept in separate properties.
 */
using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// An advance owed to a vehicle owner, in the Excel export's column order.
    /// </summary>
    public class TransportVehicleAdvancePaymentListModel
    {
        public DateTime ExpenseDate { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string PlateNumber { get; set; }
        public string VehicleType { get; set; }
        public string VehicleCategory { get; set; }
        public string VehicleOwnership { get; set; }
        public string CarrierCompany { get; set; }
        public string LicenseOwnerName { get; set; }
        public string AccountingCode { get; set; }
        /// <summary>
        /// Nothing in this class ties the clearance amount or its VAT to AdvanceAmount; the code
        /// that builds the row has to keep the three consistent.
        /// </summary>
        public decimal ClearanceAmount { get; set; }
        public decimal ClearanceVAT { get; set; }
        public decimal AdvanceAmount { get; set; }
        public string BankAccountIban { get; set; }
        public string BankName { get; set; }
    }
}
