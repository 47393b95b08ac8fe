/*
 * Defines the search filter and the record model for days on which a vehicle is out of service.
 * Both classes name a FluentValidation validator through the Validator attribute. The record
 * model's constructor creates an embedded list model, and that list model's own constructor
 * creates its option lists. A new record model therefore has no null lists at either level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportVehicles;

namespace CaldeTec.Web.Models.TransportVehicles
{
    #region TransportVehicleDailyOutOfServiceListModel

    /// <summary>
    /// Search filters of the daily out-of-service list (days a vehicle does not work).
    /// </summary>
    [Validator(typeof(TransportVehicleDailyOutOfServiceListModelValidator))]
    public partial class TransportVehicleDailyOutOfServiceListModel : BaseAppModel
    {
        /// <summary>
        /// Only the option lists are created here. All search values start as null.
        /// </summary>
        public TransportVehicleDailyOutOfServiceListModel()
        {
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableTransportVehicleStatuses = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicle")]
        public int? SearchTransportVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleStatus")]
        public int? SearchTransportVehicleStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        /// <summary>
        /// These dates are nullable and use the DateNullable template, so either end of the range
        /// can be left empty and binds as null.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.NonWorkingDateFrom")]
        public DateTime? SearchNonWorkingDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.NonWorkingDateTo")]
        public DateTime? SearchNonWorkingDateTo { get; set; }

        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleStatuses { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
    }

    #endregion

    #region TransportVehicleDailyOutOfServiceModel

    /// <summary>
    /// One day on which a vehicle is out of service, with the status it has on that day.
    /// </summary>
    [Validator(typeof(TransportVehicleDailyOutOfServiceModelValidator))]
    public partial class TransportVehicleDailyOutOfServiceModel : BaseAppEntityModel
    {
        /// <summary>
        /// ListModel is created here together with the lists, so code reading its search values
        /// never meets a null ListModel on a new instance.
        /// </summary>
        public TransportVehicleDailyOutOfServiceModel()
        {
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableTransportVehicleStatuses = new List<SelectListItem>();
            ListModel = new TransportVehicleDailyOutOfServiceListModel();
        }

        /// <summary>
        /// The vehicle id is nullable, so an unselected vehicle binds as null. TransportVehicleInfo
        /// and TransportVehicleCariInfo are its string companions.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicle")]
        public int? TransportVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicle")]
        public string TransportVehicleInfo { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleCari")]
        public string TransportVehicleCariInfo { get; set; }

        /// <summary>
        /// This is text only; the model has no matching id property or option list for it.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.LoadingDestination")]
        public string LoadingDestinationBelongsTo { get; set; }

        /// <summary>
        /// The date is nullable, so an empty input binds as null instead of failing to bind.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.NonWorkingDate")]
        public DateTime? NonWorkingDate { get; set; }

        /// <summary>
        /// The status id is nullable and pairs with TransportVehicleStatusName for the grid.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleStatus")]
        public int? TransportVehicleStatusId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleStatus")]
        public string TransportVehicleStatusName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.DailyOutOfService.Fields.Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// This flag has no initializer, so it starts false. The IsActive of the insurance company
        /// and lift type models starts true.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// This property carries no display name, so metadata falls back to the property name.
        /// </summary>
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// Search criteria posted with an inline insert, so the list reloads with the same filter.
        /// </summary>
        public TransportVehicleDailyOutOfServiceListModel ListModel { get; set; }

        /// <summary>
        /// These are the option lists for the record's vehicle and status drop-downs.
        /// </summary>
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleStatuses { get; set; }
    }

    #endregion
}
