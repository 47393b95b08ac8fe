/*
 * Holds a vehicle assignment update and is validated by TransportOrderVehicleUpdateValidator
 * through FluentValidation. Display details such as the order number, vehicle type names and
 * waybill series come before the editable fields. Unlike TransportOrderVehicleModel, it derives
 * from BaseAppModel rather than BaseAppEntityModel. It also uses non-nullable ints for the
 * vehicle, the first driver and the leave kilometres.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderVehicleUpdateValidator))]
    public class TransportOrderVehicleUpdateModel : BaseAppModel
    {
        /// <summary>
        /// Assigns an empty list to each of the four lists that is null, so views receive non-null
        /// lists.
        /// </summary>
        public TransportOrderVehicleUpdateModel()
        {
            if (AvailableWaybillTypes == null) { AvailableWaybillTypes = new List<SelectListItem>(); }
            if (AvailableTransportVehicles == null) { AvailableTransportVehicles = new List<SelectListItem>(); }
            if (AvailableDriverUsers == null) { AvailableDriverUsers = new List<SelectListItem>(); }
            if (AvailableSecondDriverUsers == null) { AvailableSecondDriverUsers = new List<SelectListItem>(); }
        }

        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleBoxType")]
        public string TransportVehicleBoxTypeName { get; set; }

        /// <summary>
        /// The waybill series and waybill number are strings here, while TransportOrderVehicleModel
        /// keeps WaybillNumber as an int.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillSeries")]
        public string TransportDestinationWaybillSeries { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.WaybillNumber")]
        public string TransportOrderWaybillNumber { get; set; }

        // Editable Fields
        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public int WaybillTypeId { get; set; }

        /// <summary>
        /// LeaveKm, TransportVehicleId and FirstDriverId are non-nullable, so each stays 0 if never
        /// set; SecondDriverId alone may be left empty.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrderWaybill.Fields.VehicleLeaveKM")]
        public int LeaveKm { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.TransportVehicle")]
        public int TransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.OwnedVehicleDriverId")]
        public int FirstDriverId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.SecondDriverUser")]
        public int? SecondDriverId { get; set; }

        // Available Selection Lists
        public IList<SelectListItem> AvailableWaybillTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableDriverUsers { get; set; }
        public IList<SelectListItem> AvailableSecondDriverUsers { get; set; }
    }
}
