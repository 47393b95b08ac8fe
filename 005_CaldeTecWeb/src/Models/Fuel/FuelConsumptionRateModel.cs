/*
 * View models for fuel consumption rates. One carries the filter values and dropdown options of a
 * search screen. The other carries one editable rate record with its lookup ids, display names,
 * audit fields and dropdown options. Both types only hold data and do no work of their own. The
 * edit model is tied through the FluentValidation Validator attribute to
 * ConsumptionRateModelValidator, and both constructors create every select list empty, so a caller
 * fills them before rendering.
 */
using FluentValidation.Attributes;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Fuel;

namespace CaldeTec.Web.Models.Fuel
{
    /// <summary>
    /// Search-screen model: the nullable Search ids hold the chosen dropdown values and the
    /// Available lists hold the options for each dropdown.
    /// </summary>
    public class FuelConsumptionRateListModel : BaseAppModel
    {
        /// <summary>
        /// Creates all six option lists empty, so none is null when a view enumerates them before
        /// the caller adds items.
        /// </summary>
        public FuelConsumptionRateListModel()
        {
            AvailableRegions = new List<SelectListItem>();
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailableMaterialProductGroups = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableVehicles = new List<SelectListItem>();
        }        

        /// <summary>
        /// ConsumptionRateMin and ConsumptionRateMax bound a rate range, and being nullable either
        /// end can stay null. For example, a blank Min with Max 30 leaves only the upper bound set.
        /// </summary>
        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.ConsumptionRate")]
        public decimal? ConsumptionRateMin { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.ConsumptionRateMax")]
        public decimal? ConsumptionRateMax { get; set; }

        /// <summary>
        /// The search ids are nullable, so an empty dropdown choice binds to null rather than to 0.
        /// </summary>
        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.RegionName")]
        public int? SearchRegionId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.VehicleType")]
        public int? SearchVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.CategoryName")]
        public int? SearchCategoryId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public int? SearchMaterialProductGroupId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.CustomerName")]
        public int? SearchCustomerId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.VehiclePlate")]
        public int? SearchVehicleId { get; set; }

        /// <summary>
        /// Options for the search dropdowns, filled by the caller; the constructor only guarantees
        /// they are non-null.
        /// </summary>
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableCategories { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableVehicles { get; set; }
    }

    [Validator(typeof(ConsumptionRateModelValidator))]
    public partial class FuelConsumptionRateModel : BaseAppEntityModel
    {        
        /// <summary>
        /// Edit model for one rate record; the constructor creates the six option lists empty so
        /// the form can render its dropdowns before any option is added.
        /// </summary>
        public FuelConsumptionRateModel()
        {
            AvailableRegions = new List<SelectListItem>();
            AvailableVehicleTypes = new List<SelectListItem>();
            AvailableVehicles = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailableMaterialProductGroups = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
        }
        

        /// <summary>
        /// Base rate plus additional rates for a second axle, a third axle and a trailer. All are
        /// nullable decimals, so a blank field binds to null rather than zero.
        /// </summary>
        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.ConsumptionRate")]
        public decimal? ConsumptionRate { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.SecondAxleAdditionalRate")]
        public decimal? SecondAxleAdditionalRate { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.ThirdAxleAdditionalRate")]
        public decimal? ThirdAxleAdditionalRate { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.TrailerAdditionalRate")]
        public decimal? TrailerAdditionalRate { get; set; }

        /// <summary>
        /// Each lookup comes as a pair: the nullable id that a dropdown binds to and a name string
        /// for display. Both members of a pair share one label key.
        /// </summary>
        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.RegionName")]
        public int? RegionId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.RegionName")]
        public string RegionName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.VehicleType")]
        public int? VehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.VehicleType")]
        public string VehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Vehicle")]
        public int? VehicleId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Vehicle")]
        public string VehicleName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Category")]
        public int? CategoryId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Category")]
        public string CategoryName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Customer")]
        public int? CustomerId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.Customer")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public int? MaterialProductGroupId { get; set; }

        [AppResourceDisplayName("Web.FuelConsumptionRate.Fields.MaterialProductGroup")]
        public string MaterialProductGroupName { get; set; }

        /// <summary>
        /// Audit fields: the user ids and RecordAddedDate are non-nullable, while RecordUpdateDate
        /// is nullable, so a record that was never updated can carry null there.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// Option lists for the six lookup dropdowns. They are declared in a different order from
        /// the constructor, which has no effect because each is assigned by name.
        /// </summary>
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
        public IList<SelectListItem> AvailableCategories { get; set; }
        public IList<SelectListItem> AvailableVehicles { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableVehicleTypes { get; set; }
    }
}
