/*
 * A queued fuel query for one vehicle and transport order, made through a company API. It covers a
 * report date range and keeps the date of the last run and the error text.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using System;

namespace CaldeTec.Core.Domain.Fuel
{
    public class FuelQueryQueue : BaseEntity
    {
        public int TransportVehicleId { get; set; }
        public int TransportOrderId { get; set; }
        public int CompanyId { get; set; }
        public int CompanyApiId { get; set; }
        public string PlateNumber { get; set; }
        /// <summary>
        /// RetryNumber and RetryCount are independent integers; nothing here increments, caps or
        /// compares them.
        /// </summary>
        public int RetryNumber { get; set; }
        public int RetryCount { get; set; }
        public bool IsActive { get; set; }
        public DateTime ReportStartDate { get; set; }
        public DateTime ReportEndDate { get; set; }
        public DateTime LastQueryRunDate { get; set; }
        public string ErrorDescription { get; set; }

        public virtual Company Company { get; set; }
        public virtual CompanyApi CompanyApi { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
    }
}
