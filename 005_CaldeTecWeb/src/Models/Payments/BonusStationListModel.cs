/*
 * Holds the filter form for a bonus station list. The filters are an optional customer, region,
 * loading and unloading destination, vehicle type and category, material group and product group,
 * transfer type, a validity date range and a name. Every filter is nullable or a string, so each
 * can be left empty on its own instead of binding to 0 or DateTime.MinValue. Each id filter has a
 * matching option list, created empty in the constructor so none is null before it is filled.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Payments
{
    public class BonusStationListModel : BaseAppModel
    {
        public BonusStationListModel()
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

        /// <summary>
        /// The Search-prefixed ids carry the same display keys as the matching ids on
        /// BonusStationModel. This covers customer, region, both destinations, vehicle type and
        /// category, material group and product group, and transfer type.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.Customer")]
        public int? SearchCustomerId { get; set; }

        [AppResourceDisplayName("Web.Formulas.Fields.Region")]
        public int? SearchRegionId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsWarehouse")]
        public int? SearchLoadingTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? SearchTransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsStore")]
        public int? SearchUnloadingTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.MaterialGroup.Fields.Name")]
        public int? SearchMaterialGroupId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public int? SearchMaterialProductGroupId { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransferType")]
        public int? SearchTransferTypeId { get; set; }

        /// <summary>
        /// The two dates bound a validity range. Nothing here requires SearchValidityStartDate to
        /// be earlier than SearchValidityEndDate.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityStartDate")]
        public DateTime? SearchValidityStartDate { get; set; }

        [AppResourceDisplayName("Web.CustomerRateCard.Fields.ValidityEndDate")]
        public DateTime? SearchValidityEndDate { get; set; }

        [AppResourceDisplayName("Web.BonusStation.Fields.Name")]
        public string SearchName { get; set; }

        /// <summary>
        /// Nine option lists, one per id filter, in the same order as the filters above.
        /// </summary>
        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableRegions { get; set; }

        public IList<SelectListItem> AvailableLoadingTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableVehicleTypes { get; set; }

        public IList<SelectListItem> AvailableCategories { get; set; }

        public IList<SelectListItem> AvailableUnloadingTransportDestinations { get; set; }

        public IList<SelectListItem> AvailableMaterialGroups { get; set; }

        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }

        public IList<SelectListItem> AvailableTransferTypes { get; set; }
    }
}
