/*
 * Carries one promotion. For each related record it holds an id and a name, and for most of them
 * it also holds the related model and a list of dropdown options. PromotionValidator is attached
 * through the FluentValidation Validator attribute. The amount is stored as a decimal and
 * formatted on each read. Audit fields record who created and last updated the record and when.
 * The constructor sets nothing, so every option list and related model starts null.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Promotions;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Promotions
{
    [Validator(typeof(PromotionValidator))]
    public class PromotionModel : BaseAppEntityModel
    {
        /// <summary>
        /// RegionId and RegionName share one display key. The same id-and-name pairing repeats for
        /// vehicle type, vehicle category, product group, destination, vehicle and promotion type.
        /// </summary>
        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public int RegionId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public string RegionName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int TransportVehicleCategoryId { get; set; }
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public int MaterialProductGroupId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public string MaterialProductGroupName { get; set; }

        [AppResourceDisplayName("SearchTransportDestinationId")]
        public int TransportDestinationId { get; set; }

        [AppResourceDisplayName("SearchTransportDestinationId")]
        public string TransportDestinationName { get; set; }

        /// <summary>
        /// The vehicle id and the plate number both use the plate-number key, and
        /// AvailableVehiclePlates supplies the options for the id.
        /// </summary>
        [AppResourceDisplayName("web.transportvehicles.fields.vehicleplatenumber")]
        public int TransportVehicleId { get; set; }

        [AppResourceDisplayName("web.transportvehicles.fields.vehicleplatenumber")]
        public string TransportVehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.PromotionType.Fields.Search.Name")]
        public int PromotionTypeId { get; set; }

        [AppResourceDisplayName("Web.PromotionType.Fields.Search.Name")]
        public string PromotionTypeName { get; set; }


        /// <summary>
        /// Either validity date may be null, and this class doesn't compare one with the other.
        /// </summary>
        [AppResourceDisplayName("Web.Promotion.Search.ValidityStartDate")]
        public DateTime? ValidityFromDate { get; set; }
        [AppResourceDisplayName("Web.Promotion.Search.ValidityEndDate")]
        public DateTime? ValidityToDate { get; set; }

        [AppResourceDisplayName("Web.Promotions.Fields.PromotionAmount")]
        public decimal PromotionAmount { get; set; }

        /// <summary>
        /// The value is computed on each read with the current thread culture's currency format, so
        /// 1234.5 shows as $1,234.50 under en-US and as 1.234,50 € under de-DE. Because it has no
        /// setter, it is never bound from a post.
        /// </summary>
        [AppResourceDisplayName("Web.Promotions.Fields.PromotionAmount")]
        public string PromotionAmountFormatted { get { return string.Format("{0:C}", PromotionAmount); } }

        [AppResourceDisplayName("Web.Promotions.Fields.PromotionLowerBound")]
        public int PromotionLowerBound { get; set; }
        [AppResourceDisplayName("Web.Promotions.Fields.PromotionGivenCount")]
        public int PromotionGivenCount { get; set; }

        [AppResourceDisplayName("Web.Promotions.Fields.ForEveryTime")]
        public bool ForEveryServices { get; set; }

        [AppResourceDisplayName("Web.Promotions.Fields.ForOnlyOneService")]
        public bool ForOnlyOneService { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Promotion.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// CreadtedByUserId is a non-nullable int, while the update time and updater fields below
        /// are nullable, so they can stay empty for a record that has no update.
        /// </summary>
        public int CreadtedByUserId { get; set; }
        public string CreatedByUserFullName { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public string LastUpdatedByUserFullName { get; set; }
        /// <summary>
        /// The related models sit beside the id and name fields and are not initialised here, so
        /// code that reads Region, CreadtedByUser or the others must allow for null.
        /// </summary>
        public RegionModel Region { get; set; }
        public TransportDestinationModel TransportDestination { get; set; }
        public TransportVehicleTypeModel TransportVehicleType { get; set; }
        public MaterialProductGroupModel MaterialProductGroup { get; set; }
        public TransportVehicleModel TransportVehicle { get; set; }
        public PromotionTypeModel PromotionTypeModel { get; set; }
        public UserModel CreadtedByUser { get; set; }
        public UserModel LastUpdatedByUser { get; set; }

        #region Constructor

        /// <summary>
        /// Instantiate default Promotion model
        /// </summary>
        public PromotionModel()
        {
        }

        /// <summary>
        /// Unlike in PromotionListModel, the empty constructor leaves these option lists null, so
        /// they must be assigned before a view enumerates them. AvailableVehiclePlates and
        /// AvailablePromotionTypes have no counterpart in the list model.
        /// </summary>
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableVehiclePlates { get; set; }
        public IList<SelectListItem> AvailablePromotionTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }
        #endregion
    }
}
