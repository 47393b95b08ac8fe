/*
 * One fuel consumption row for a transport order: its location, waybill, vehicle details, product
 * group, the distance driven, the consumption rate and the fuel purchase it needs.
 */
using System;

namespace ReportTMS.Models.Reports
{
    public class  FuelConsumptionRateListModel
    {
        public DateTime TransportOrderDate { get; set; }
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string TransportOrderNumber { get; set; }
        public string  WaybillNumber { get; set; }
        public string PlateNumber { get; set; }
        public string VehicleType { get; set; }
        public string VehicleCategory { get; set; }
        public string VehicleNote { get; set; }
        public string ProductGroupName { get; set; }
        /// <summary>
        /// The distance is a whole number, while the rate and the fuel need are decimal.
        /// </summary>
        public int DifferenceKM { get; set; }
        public decimal ConsumptionRate { get; set; }
        public decimal NeedFuelPurchase { get; set; }
    }
}
