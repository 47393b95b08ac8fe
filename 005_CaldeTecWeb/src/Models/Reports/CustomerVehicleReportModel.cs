/*
 * Holds one row of the customer vehicle report: the vehicle id, plate number, driver name, order
 * count and total price, the price as a decimal and a formatted string under one shared label,
 * plus the optional date range as values and as text.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class CustomerVehicleReportModel : BaseAppModel
    {
        #region Properties

        /// <summary>
        /// Kept as a plain int with no label, so the row can refer to its vehicle by id.
        /// </summary>
        public int TransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Vehicles.Fields.VehiclePlateNumber")]
        public string VehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Vehicles.Fields.DriverFullName")]
        public string DriverFullName { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Vehicles.Fields.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Vehicles.Fields.TotalPrice")]
        public decimal TotalPrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Vehicles.Fields.TotalPrice")]
        public string FormattedTotalPrice { get; set; }

        public DateTime? DateFrom { get; set; }
        public string DateFromFormatted { get; set; }
        public DateTime? DateTo { get; set; }
        public string DateToFormatted { get; set; }

        #endregion
    }
}
