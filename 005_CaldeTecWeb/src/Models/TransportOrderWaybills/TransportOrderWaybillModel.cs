/*
 * Carries one waybill of a transport order vehicle between views and controllers. It holds the
 * order and order-vehicle keys, the waybill type and number, the odometer readings at leave and
 * return, and the freight price. It also holds a soft-delete flag and who created or last changed
 * the record, and when.
 */
using System;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.TransportOrderWaybills
{
    public partial class TransportOrderWaybillModel : BaseAppEntityModel
    {
        public int TransportOrderId { get; set; }

        public int TransportOrderVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportOrderWaybill.Fields.WaybillTypeId")]
        public int WaybillTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillNumber")]
        public string WaybillNumber { get; set; }

        /// <summary>
        /// Both odometer readings are nullable, so either can be left unset, and an unset reading
        /// is null rather than zero.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrderWaybill.Fields.VehicleLeaveKM")]

        public int? VehicleLeaveKM { get; set; }
        [AppResourceDisplayName("Web.TransportOrderWaybill.Fields.VehicleReturnKM")]
        public int? VehicleReturnKM { get; set; }

        public decimal FreightPrice { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public string CreatedByUserFullName { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public string LastUpdatedByUserFullName { get; set; }

       

       
    }
}
