/*
 * Carries one material line loaded on a transport order vehicle, linking the order, the vehicle
 * assignment and the request destination material by id. FluentValidation checks it through
 * TransportOrderVehicleMaterialValidator. The loading and sub-loading types are id and name pairs
 * that share resource keys, and their dropdown sources start empty. Measurements and counts are
 * nullable, so each can be left blank.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderVehicleMaterialValidator))]
    public class TransportOrderVehicleMaterialModel : BaseAppEntityModel
    {
        /// <summary>
        /// Creates both dropdown lists empty, so the view can enumerate them before any options are
        /// added.
        /// </summary>
        public TransportOrderVehicleMaterialModel()
        {
            AvailableLoadingTypes = new List<SelectListItem>();
            AvailableSubLoadingTypes = new List<SelectListItem>();
        }

        /// <summary>
        /// The three link ids carry no display attribute and are plain ints, so any of them that is
        /// never set stays 0.
        /// </summary>
        public int TransportOrderId { get; set; }
        public int TransportOrderVehicleId { get; set; }
        public int TransportRequestDestinationMaterialId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Material")]
        public string MaterialName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.LoadingType")]
        public int? LoadingTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.LoadingType")]
        public string LoadingTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.SubLoadingType")]
        public int? SubLoadingTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.SubLoadingType")]
        public string SubLoadingTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.PalletCount")]
        public int? PalletCount { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Height")]
        public decimal? Height { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Width")]
        public decimal? Width { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Length")]
        public decimal? Length { get; set; }

        /// <summary>
        /// Volume is its own nullable field; nothing in this model derives it from Height, Width
        /// and Length.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Volume")]
        public decimal? Volume { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.ContainerCount")]
        public int? ContainerCount { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.OrderWeight")]
        public decimal? OrderWeight { get; set; }

        /// <summary>
        /// Audit fields without display attributes. RecordUpdateDate is nullable so it can stay
        /// empty, while RecordAddedDate is non-nullable.
        /// </summary>
        public int AddedByUserId { get; set; }
        public string AddedByUserFullName { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        public IList<SelectListItem> AvailableLoadingTypes { get; set; }
        public IList<SelectListItem> AvailableSubLoadingTypes { get; set; }
    }
}
