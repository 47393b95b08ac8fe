/*
 * Represents a bonus station for create, edit and display. It holds the customer it applies to and
 * an optional region, loading and unloading destination, vehicle type and category, material group
 * and product group, and transfer type, each as an id beside a display name. It also holds two
 * portion amounts, optional portion bounds, a validity period, an active flag and creation and
 * last-update audit data. The Validator attribute binds it to BonusStationModelValidator for
 * FluentValidation. The constructor creates the nine option lists that back the id dropdowns, the
 * same set that BonusStationListModel holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

using FluentValidation.Attributes;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Payments;

namespace CaldeTec.Web.Models.Payments
{
    [Validator(typeof(BonusStationModelValidator))]
    public class BonusStationModel : BaseAppEntityModel
    {
        /// <summary>
        /// All nine option lists start empty, so none is null until a caller replaces or fills it.
        /// </summary>
        public BonusStationModel()
        {
            AvailableCustomers = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableLoadingTransportDestinations = new List<SelectListItem>();
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailableUnloadingTransportDestinations = new List<SelectListItem>();
            AvailableMaterialGroups = new List<SelectListItem>();
            AvailableMaterialProductGroups = new List<SelectListItem>();
            AvailableTransferTypes = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.BonusStation.Fields.Name")]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.BonusStation.Fields.Description")]
        [MaxLength(500)]
        public string Description { get; set; }

        /// <summary>
        /// The initializer runs before the constructor body, so a new station starts active. MVC's
        /// default binder changes it only when the posted values include IsActive.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// CustomerId is the only reference id typed as plain int, so an unset customer reads 0.
        /// Every other reference id is nullable and can stay null.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Customer")]
        public int CustomerId { get; set; }

        /// <summary>
        /// Each Name property holds display text beside its id. Nothing in this class keeps a name
        /// in step with its id.
        /// </summary>
        [AppResourceDisplayName("Web.BonusStation.Fields.CustomerName")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public int? RegionId { get; set; }

        [AppResourceDisplayName("Web.BonusStation.Fields.RegionName")]
        public string RegionName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsWarehouse")]
        public int? LoadingTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsWarehouse")]
        public string LoadingTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsStore")]
        public int? UnLoadingTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsStore")]
        public string UnLoadingTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.Name")]
        public int? MaterialGroupId { get; set; }

        [AppResourceDisplayName("Web.Materials.Fields.MaterialGroup")]
        public string MaterialGroupName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public int? MaterialProductGroupId { get; set; }

        [AppResourceDisplayName("web.transportrequestdestinationmaterial.fields.materialproductgroup")]
        public string MaterialProductGroupName { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int? TransferTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public string TransferTypeName { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Nullable, so a station can have no last editor id, while CreatedUserId is a plain int.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// The "{0:n}" format shows the amount with group separators and, by default, two decimals,
        /// in edit mode as well. Under en-US, 1234.5 appears as 1,234.50.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:n}", ApplyFormatInEditMode = true)]
        [AppResourceDisplayName("Web.BonusStation.PortionAmountSettlement")]
        public decimal PortionAmountSettlement { get; set; }

        [DisplayFormat(DataFormatString = "{0:n}", ApplyFormatInEditMode = true)]
        [AppResourceDisplayName("Web.BonusStation.PortionAmountClearance")]
        public decimal PortionAmountClearance { get; set; }

        /// <summary>
        /// Unlike BonusModel's dates, these are not nullable, so both ends of the validity period
        /// always hold a value, DateTime.MinValue if never set. Nothing here checks their order.
        /// </summary>
        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.StartDate")]
        public DateTime StartDate { get; set; }

        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.EndDate")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Both portion bounds are optional ints. Nothing here requires PortionLowerBound to be at
        /// most PortionUpperBound.
        /// </summary>
        [AppResourceDisplayName("Web.BonusAmount.LowerBound")]
        public int? PortionLowerBound { get; set; }

        [AppResourceDisplayName("Web.BonusAmount.UpperBound")]
        public int? PortionUpperBound { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableRegions { get; set; }

        public IList<SelectListItem> AvailableLoadingTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableVehicleTypes { get; set; }

        public IList<SelectListItem> AvailableCategories { get; set; }

        public IList<SelectListItem> AvailableUnloadingTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableMaterialGroups { get; set; }

        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }

        public IList<SelectListItem> AvailableTransferTypes { get; set; }

        /// <summary>
        /// CreatedUserFullName and CreatedByUserFullName carry the same display key, and
        /// CreatedUser can hold the creator too. Nothing here keeps the three consistent.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedUserFullName { get; set; }

        public UserModel CreatedUser { get; set; }

        public UserModel LastUpdatedByUser { get; set; }
    }
}
