/*
 * Holds the search filters for the promotion and promotion type lists, together with the dropdown
 * options that the filter form offers. PromotionListModel pairs each nullable id filter with an
 * Available list of SelectListItem. Its constructor fills all five lists with empty instances, so
 * a view can render them before a caller adds options. PromotionTypeListModel has no lists, only a
 * name filter and two dates.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Promotions
{
    public class PromotionListModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Instantiate default Promotion list model
        /// </summary>
        public PromotionListModel()
        {
            AvailableRegions = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableMaterialProductGroups = new List<SelectListItem>();
            AvailableTransportVehicleCategories = new List<SelectListItem>();
            AvailableLoadingDestinations = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Bonus.Fields.Search.Name")]
        public string NameForSearch { get; set; }


        /// <summary>
        /// The filter is nullable, so an empty selection binds to null instead of adding a model
        /// error for a missing int. The same holds for the other int? filters.
        /// </summary>
        [AppResourceDisplayName("Web.Regions")]
        public int? RegionIdForSearch { get; set; }


        /// <summary>
        /// The plate number is a free-text filter; unlike the id filters, it has no Available list.
        /// </summary>
        [AppResourceDisplayName("web.transportvehicles.fields.vehicleplatenumber")]
        public string PlateNumberForSearch { get; set; }


        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeIdForSearch { get; set; }


        [AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
        public int? TransportVehicleCategoryIdForSearch { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.MaterialProductGroup")]
        public int? MaterialProductGroupIdForSearch { get; set; }


        /// <summary>
        /// UIHint selects the DateNullable editor and display template. The two validity dates and
        /// the two created-date fields each form their own pair.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Promotion.Search.ValidityStartDate")]
        public DateTime? ValidityFromDateForSearch { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Promotion.Search.ValidityEndDate")]
        public DateTime? ValidityToDateForSearch { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Bonus.Fields.Search.StartDate")]
        public DateTime? StartDateForCreatedDate { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Bonus.Fields.Search.EndDate")]
        public DateTime? EndDateForCreatedDate { get; set; }


        /// <summary>
        /// The display key names a warehouse field, while the value is a nullable destination id
        /// that pairs with AvailableLoadingDestinations.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsWarehouse")]
        public int? LoadingDestinationIdForSearch { get; set; }

        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }

        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }

        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }

        #endregion
    }
    /// <summary>
    /// It has no constructor and no option lists, so every filter starts null.
    /// </summary>
    public class PromotionTypeListModel : BaseAppModel
    {
        #region Properties

        [AppResourceDisplayName("Web.PromotionType.Fields.Search.Name")]
        public string NameForSearch { get; set; }
        /// <summary>
        /// The created-on and updated-on filters are single dates rather than pairs, and use the
        /// same DateNullable template.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Widgets.TicketTask.Fields.CreatedOn")]
        public DateTime? CreatedOnForSearch { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOnForSearch { get; set; }

        #endregion

    }
}
