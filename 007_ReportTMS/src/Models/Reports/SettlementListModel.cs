/*
 * One settlement row per waybill: warehouse, waybill and service details, vehicle, destination,
 * customer, settlement amount and transfer type. It also carries distance and station figures.
 */
namespace ReportTMS.Models.Reports
{
    public class SettlementListModel
    {
        public string Warehouse { get; set; }
        public string  WaybillNumber { get; set; }
        public string  WaybillType { get; set; }
        public string  ServiceCode { get; set; }
        public string  VehiclePlateNumber { get; set; }
        public string  TransportDestination { get; set; }
        public string  CustomerName { get; set; }
        public decimal SettlementAmount { get; set; }
        public string  TransferType { get; set; }
        /// <summary>
        /// Distances and counts are int, while the amount and the bonuses are decimal.
        /// </summary>
        public int  ActualDistance { get; set; }
        public int  ExtraKM { get; set; }
        public int  FurthestKM { get; set; }  
        public int UnloadingTransportDestinationCount { get; set; }
        public decimal  StationBonus { get; set; }
        public int StationCount { get; set; }
        public decimal WaybillStationBonus { get; set; }

    }
}
