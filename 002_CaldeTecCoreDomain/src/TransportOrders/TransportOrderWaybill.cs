/*
 * Records a waybill for one vehicle of a transport order: its type and number, optional leave and
 * return odometer readings, a deletion flag and creation and update stamps.
 */
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Waybills;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderWaybill : BaseEntity
    {
        public int TransportOrderId { get; set; }
        public int TransportOrderVehicleId { get; set; }
        public int WaybillTypeId { get; set; }
        public string WaybillNumber { get; set; }
        /// <summary>
        /// Both readings are nullable ints, so a waybill can be stored before either is known; no
        /// distance is derived here.
        /// </summary>
        public int? VehicleLeaveKM { get; set; }
        public int? VehicleReturnKM { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        #region Navigation properties

        public virtual TransportOrder TransportOrder { get; set; }

        public virtual TransportOrderVehicle TransportOrderVehicle { get; set; }

        public virtual WaybillType WaybillType { get; set; }

        public virtual User CreatedByUser { get; set; }

        public virtual User LastUpdatedByUser { get; set; }

        #endregion
    }
}
