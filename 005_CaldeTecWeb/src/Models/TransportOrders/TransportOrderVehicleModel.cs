/*
 * Describes one vehicle assignment on a transport order and is validated through FluentValidation
 * by TransportOrderVehicleValidator. It holds the vehicle, the first and second driver and an
 * optional trailer as id and text pairs. It also holds the waybill type and numbers and the
 * deletion audit data. The constructor creates six dropdown lists empty for the form's selectors.
 * Several fields carry Editable(false), which marks their MVC metadata as read-only.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderVehicleValidator))]
    public class TransportOrderVehicleModel : BaseAppEntityModel
    {
        /// <summary>
        /// Initialises all six selection lists, so views can enumerate them at once. This includes
        /// AvailableCurrencies, which has no matching id property in this class.
        /// </summary>
        public TransportOrderVehicleModel()
        {
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableDriverUsers = new List<SelectListItem>();
            AvailableCurrencies = new List<SelectListItem>();
            AvailableSecondDriverUsers = new List<SelectListItem>();
            AvailableTrailers = new List<SelectListItem>();
            AvailableWaybillTypes = new List<SelectListItem>();
        }
        
        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        /// <summary>
        /// The vehicle, driver and second driver ids are nullable, so each may be left unselected.
        /// The plate number and names beside them are display text and are not linked to the ids by
        /// any code here.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.TransportVehicle")]
        public int? TransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.TransportVehicle")]
        public string TransportVehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.DriverUser")]
        public int? DriverUserId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.DriverUser")]
        public string DriverUserFullName { get; set; }

        /// <summary>
        /// The phone fields have no display attribute and no id of their own, unlike the other
        /// driver fields.
        /// </summary>
        public string DriverUserPhone { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.SecondDriverUser")]
        public int? SecondDriverUserId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.SecondDriverUser")]
        public string SecondDriverUserFullName { get; set; }

        public string SecondDriverUserPhone { get; set; }

        /// <summary>
        /// Editable(false) marks this field's metadata as read-only; the same applies to the
        /// assignment name, date and planned loading date below.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.PlanReturnLoad")]
        [Editable(false)]
        public bool PlanReturnLoad { get; set; }

        /// <summary>
        /// VehicleAssignedByUserId is a non-nullable int and has no Editable(false), unlike the
        /// full name and date that go with it.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.VehicleAssignedByUser")]
        public int VehicleAssignedByUserId { get; set; }

        [Editable(false)]
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.VehicleAssignedByUser")]
        public string VehicleAssignedByUserFullName { get; set; }

        [Editable(false)]
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.VehicleAssignedDate")]
        public DateTime VehicleAssignedDate { get; set; }

        /// <summary>
        /// UIHint picks the template named DateTimeHour. The nullable type allows the planned
        /// loading date to stay empty.
        /// </summary>
        [UIHint("DateTimeHour")]
        [Editable(false)]
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.PlannedLoadingDate")]
        public DateTime? PlannedLoadingDate { get; set; }

        /// <summary>
        /// HasTrailer and TrailerId are independent. Nothing in this class clears TrailerId when
        /// HasTrailer is false, or requires it when HasTrailer is true.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.HasTrailer")]
        public bool HasTrailer { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.Trailer")]
        public int? TrailerId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Fields.Trailer")]
        public string TrailerPlateNumber { get; set; }

        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public int WaybillTypeId { get; set; }
        
        /// <summary>
        /// WaybillNumber and LastWaybillNumber are separate ints that no code here relates to each
        /// other, and LastWaybillNumber has no display attribute.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillNumber")]
        public int WaybillNumber { get; set; }

        public int LastWaybillNumber { get; set; }

        /// <summary>
        /// Nullable, unlike LeaveKm in TransportOrderVehicleUpdateModel, so the kilometre reading
        /// may be absent here.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrderWaybill.Fields.VehicleLeaveKM")]
        public int? VehicleLeaveKM { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The deletion date and the deleting user are nullable, so they can stay empty while
        /// IsDeleted is false.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordDeleteDate")]
        public DateTime? RecordDeleteDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordDeletedByUser")]
        public int? RecordDeletedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordDeletedByUser")]
        public string RecordDeletedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }
        
        /// <summary>
        /// HasLoadingDestinationWaybillSeries and Operations have no display attributes, so they
        /// carry no label keys. Each keeps its default, false or null, until a caller sets it.
        /// </summary>
        public bool HasLoadingDestinationWaybillSeries { get; set; }

        public string Operations { get; set; }

        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableTrailers { get; set; }
        public IList<SelectListItem> AvailableDriverUsers { get; set; }
        public IList<SelectListItem> AvailableSecondDriverUsers { get; set; }
        public IList<SelectListItem> AvailableCurrencies { get; set; }
        public IList<SelectListItem> AvailableWaybillTypes { get; set; }
    }
}
