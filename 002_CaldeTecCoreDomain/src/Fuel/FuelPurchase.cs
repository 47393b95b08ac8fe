/*
 * Stores one fuel transaction reported by a fuel provider for a vehicle. It keeps the provider's
 * reference number, station details, device, department and customer codes, the fuel name, the
 * unit price, the volume and the total, plus the usual audit fields.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Fuel
{
    public class FuelPurchase : BaseEntity
    {
        public int FuelProviderId { get; set; }
        public int TransportVehicleId { get; set; }
        public string FuelProviderReferenceNumber { get; set; }
        public string StationCode { get; set; }
        public string StationName { get; set; }
        public string StationProvince { get; set; }
        public DateTime TransactionDate { get; set; }
        public string VehicleIdentificationDeviceType { get; set; }
        public string FuelName { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Volume { get; set; }
        /// <summary>
        /// Stored as its own value and not derived from UnitPrice times Volume, so with 2.5 per
        /// liter and 40 liters it need not equal 100.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public string DeviceNumber { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string CustomerCode { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual FuelProvider FuelProvider { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
