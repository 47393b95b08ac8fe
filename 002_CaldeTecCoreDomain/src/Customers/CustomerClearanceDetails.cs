using System;

namespace CaldeTec.Core.Domain.Customers
{
    /// <summary>
    /// Yük indirme yapılacak yerlerin gümrük çıkışlarında 
    /// belirli kolonları kullanarak toplu bir şekilde bu bilgileri izlemeye yarayan entity.
    ///
    /// Bu entity veritabanında yoktur.
    /// </summary>
    public class CustomerClearanceDetails : BaseEntity
    {
        public string Warehouse { get; set; }

        public string TransportOrderNumber { get; set; }

        public string WaybillNumber { get; set; }

        public string WaybillType { get; set; }

        public DateTime TransportOrderDate { get; set; }

        public string ServiceCode { get; set; }

        public int TransportVehicleId { get; set; }

        public string VehiclePlateNumber { get; set; }

        public string VehicleType { get; set; }

        public string VehicleCategory { get; set; }

        /// <summary>
        /// Müşteri lokasyon kodudur.
        /// </summary>
        public string CustomerLocationCode { get; set; }

        /// <summary>
        /// Varış yeri ismi.
        /// </summary>
        public string DestinationName { get; set; }

        public string TransferType { get; set; }

        /// <summary>
        /// DistanceAmount is a decimal while ActualDistance is an int; they hold different values
        /// and are not converted into each other here.
        /// </summary>
        public decimal DistanceAmount { get; set; }

        public int ActualDistance { get; set; }

        public string PriceTypeName { get; set; }
        public int UnitRateId { get; set; }
        public decimal TransferDistancePrice { get; set; }

        /// <summary>
        /// Settlement ücreti. Boş geliyorsa sistemde bulunan fiyat bilgileri yazılı değil demektir.
        /// </summary>
        public decimal SettlementAmount { get; set; }

        /// <summary>
        /// SettlementDiff is stored as given; nothing here computes it from SettlementAmount and
        /// VehiclePrice.
        /// </summary>
        public decimal VehiclePrice { get; set; }

        public decimal SettlementDiff { get; set; }

        public decimal RoadTicket { get; set; }

        public decimal BridgeTicket { get; set; }

        public decimal FerryTicket { get; set; }

        public decimal TrafficTicket { get; set; }

        /// <summary>
        /// TotalAmount is filled in from outside; nothing here sums it from the ticket amounts.
        /// </summary>
        public decimal TotalAmount { get; set; }

        public int UnloadingTransportDestinationCount { get; set; }

        /// <summary>
        /// StationBonus and WaybillStationBonus are separate amounts; StationCount gives the number
        /// of stations behind them.
        /// </summary>
        public decimal StationBonus { get; set; }

        public int StationCount { get; set; }

        public decimal WaybillStationBonus { get; set; }
    }
}
