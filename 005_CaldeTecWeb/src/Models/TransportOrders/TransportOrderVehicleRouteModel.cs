/*
 * Describes one stop on a transport order vehicle's route and is validated by
 * TransportOrderVehicleRouteValidator through FluentValidation. It joins the order, the vehicle
 * assignment and the request destination, each as an id with display text. The destination's type
 * is kept as an id and a name, with two booleans for loading and unloading, and its town, city and
 * country as text. The transport status is an optional id that uses the TransportStatus template,
 * with its options in AvailableTransportStatuses.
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
    [Validator(typeof(TransportOrderVehicleRouteValidator))]
    public class TransportOrderVehicleRouteModel : BaseAppEntityModel
    {
        /// <summary>
        /// Creates the status dropdown list empty, so views meet no null list unless one is
        /// assigned.
        /// </summary>
        public TransportOrderVehicleRouteModel()
        {
            AvailableTransportStatuses = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportOrder")]
        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportOrder")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportOrderVehicle")]
        public int TransportOrderVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportOrderVehicle")]
        public string TransportOrderVehicleInfo { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportRequestDestination")]
        public int TransportRequestDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportRequestDestination")]
        public string TransportRequestDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportRequestDestinationType")]
        public string TransportRequestDestinationTypeName { get; set; }

        public int TransportRequestDestinationTypeId { get; set; }

        /// <summary>
        /// IsLoadingDestination and IsUnloadingDestination are separate flags. Nothing here keeps
        /// them exclusive or ties them to TransportRequestDestinationTypeId.
        /// </summary>
        public bool IsLoadingDestination { get; set; }
        public bool IsUnloadingDestination { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        public string TransportRequestDestinationTown { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        public string TransportRequestDestinationCity { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Country")]
        public string TransportRequestDestinationCountry { get; set; }

        /// <summary>
        /// Nullable, so a route stop can have no status. UIHint chooses the editor or display
        /// template named TransportStatus.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportStatus")]
        [UIHint("TransportStatus")]
        public int? TransportStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.TransportStatus")]
        public string TransportStatusName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Vehicles.Routes.Fields.DeliveryNumber")]
        public string DeliveryNumber { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// A plain string with no display attribute and no default, so it is null unless a caller
        /// sets it.
        /// </summary>
        public string DataTitleH5 { get; set; }

        public IList<SelectListItem> AvailableTransportStatuses { get; set; }
    }
}
