/*
 * Defines view models for planning return loads for transport vehicles. The list model holds
 * nullable search filters, including an availability date range, and five option lists. The entity
 * model links a vehicle, an order vehicle and a current transport order to an optional return
 * transport order and return destination. The Validator attribute binds both models to
 * FluentValidation validators, and their constructors create every option list empty so views can
 * enumerate them before any are filled.
 */
#region

using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

#endregion

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportVehicleReturnLoadPlanListValidator))]
    public partial class TransportVehicleReturnLoadPlanListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// The five option lists match the five id filters below, one list per drop-down.
        /// </summary>
        public TransportVehicleReturnLoadPlanListModel()
        {
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableTransportOrderVehicles = new List<SelectListItem>();
            AvailableCurrentTransportOrders = new List<SelectListItem>();
            AvailableReturnTransportOrders = new List<SelectListItem>();
            AvailableReturnTransportDestinations = new List<SelectListItem>();
        }
        #endregion
        #region Search

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportVehicle")]
        public int? SearchTransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportOrderVehicle")]
        public int? SearchTransportOrderVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.CurrentTransportOrder")]
        public int? SearchCurrentTransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportOrder")]
        public int? SearchReturnTransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportDestination")]
        public int? SearchReturnTransportDestinationId { get; set; }

        /// <summary>
        /// SearchAvailabilityDateTimeFrom and SearchAvailabilityDateTimeTo bound a date range, and
        /// either may be null. Both use the DateNullable template, but only the lower bound has a
        /// display key.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTime")]
        [UIHint("DateNullable")]
        public DateTime? SearchAvailabilityDateTimeFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchAvailabilityDateTimeTo { get; set; }
        #endregion
        #region Available lists
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }

        public IList<SelectListItem> AvailableTransportOrderVehicles { get; set; }

        public IList<SelectListItem> AvailableCurrentTransportOrders { get; set; }

        public IList<SelectListItem> AvailableReturnTransportOrders { get; set; }

        public IList<SelectListItem> AvailableReturnTransportDestinations { get; set; }

        #endregion
    }

    [Validator(typeof(TransportVehicleReturnLoadPlanValidator))]
    public partial class TransportVehicleReturnLoadPlanModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// Only the return order and return destination get option lists on the entity model. The
        /// vehicle, order vehicle and current order are carried as ids with display strings.
        /// </summary>
        public TransportVehicleReturnLoadPlanModel()
        {
            AvailableReturnTransportOrders = new List<SelectListItem>();
            AvailableReturnTransportDestinations = new List<SelectListItem>();
        }
        #endregion
        #region Fields

        /// <summary>
        /// The vehicle, order vehicle and current order ids are non-nullable ints, so an unbound
        /// value becomes 0 rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportVehicle")]
        public int TransportVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportVehicle")]
        public string TransportVehicleInfo { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportOrderVehicle")]
        public int TransportOrderVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportOrderVehicle")]
        public string TransportOrderVehicleInfo { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.CurrentTransportOrder")]
        public int CurrentTransportOrderId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.CurrentTransportOrder")]
        public string CurrentTransportOrderNumber { get; set; }
        /// <summary>
        /// Display text only, with no id beside it, so nothing else on the model refers to this
        /// destination.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.CurrentTransportOrderLastUnloadingDestination")]
        public string CurrentTransportOrderLastUnloadingDestination { get; set; }

        /// <summary>
        /// The return order and return destination ids are nullable, so a plan can exist with
        /// neither one set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportOrder")]
        public int? ReturnTransportOrderId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportOrder")]
        public string ReturnTransportOrderNumber { get; set; }

        /// <summary>
        /// Edited through the DateTimeHour template, while the list filters use DateNullable.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTime")]
        [UIHint("DateTimeHour")]
        public DateTime? AvailabilityDateTime { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnTransportDestination")]
        public int? ReturnTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.DestinationName")]
        public string ReturnTransportDestination { get; set; }

        /// <summary>
        /// A separate flag. Nothing in this model sets it from ReturnTransportOrderId, so the two
        /// can disagree unless the code filling the model keeps them aligned.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.ReturnLoadAssigned")]
        public bool ReturnLoadAssigned { get; set; }
        #endregion
        #region Available lists
        public IList<SelectListItem> AvailableReturnTransportOrders { get; set; }
        public IList<SelectListItem> AvailableReturnTransportDestinations { get; set; }
        #endregion
    }
}
