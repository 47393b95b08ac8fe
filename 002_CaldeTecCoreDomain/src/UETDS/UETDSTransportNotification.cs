/*
 * Entity for a transport notification made for one company, transport order and vehicle. It holds
 * up to two plate numbers and two driver identity numbers, the result code and message recorded
 * for it, a status reference, a soft-delete flag and audit stamps.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSTransportNotification : BaseEntity
    {
        public int CompanyId { get; set; }
        public int TransportOrderId { get; set; }
        public int TransportVehicleId { get; set; }
        /// <summary>
        /// Foreign key to the status entity declared below, so status here is a related row rather
        /// than an enum cast.
        /// </summary>
        public int UETDSTransportNotificationStatusId { get; set; }
        public string PlateNumber1 { get; set; }
        public string PlateNumber2 { get; set; }
        public string Driver1IDNumber { get; set; }
        public string Driver2IDNumber { get; set; }
        /// <summary>
        /// Non-nullable, so a row created before any result is set holds the int default 0.
        /// </summary>
        public int UETDSNotificationResultCode { get; set; }
        public string UETDSNotificationResultMessage { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }


        public virtual Company Company { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual UETDSTransportNotificationStatus UETDSTransportNotificationStatus { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
