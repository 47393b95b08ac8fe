/*
 * View models for transport vehicle reference data (statuses, ownership, climate, till and toll
 * types, vehicle types), vehicle wages and clearance balance details. Search and list models
 * derive from BaseAppModel and carry only filter values. Record models derive from
 * BaseAppEntityModel, and most are bound to a FluentValidation validator through the Validator
 * attribute. Audit data is usually held as an id plus a full-name string that share one display
 * key. Constructors only pre-fill empty dropdown option lists or nested models. No methods, shared
 * state or call order are involved.
 */
using System;
using System.Collections.Generic;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
using CaldeTec.Web.Models.UserManagement;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportVehicles;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.TransportVehicles
{
    /// <summary>
    /// The Validator attribute names the FluentValidation class that checks this model when it is
    /// bound. IsWorking is a separate flag from IsDeleted.
    /// </summary>
    [Validator(typeof(TransportVehicleStatusModelValidator))]
    public class TransportVehicleStatusModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportVehicles.Statuses.Fields.TransportVehicleStatusName")]
        public string TransportVehicleStatusName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Statuses.Fields.IsWorking")]
        public bool IsWorking { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get;  set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedOn. A status with no recorded update can hold no update date and
        /// no updater id.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// The creator id and the full name below share one display key, so both show the same
        /// label.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

    }

    #region TransportVehicleOwnershipTypeModel

    public partial class TransportVehicleOwnershipTypeListModel : BaseAppModel
    {
        /// <summary>
        /// Uses the same display key as OwnershipTypeName, so the search box and the record field
        /// show the same label.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleOwnershipType.Fields.Name")]
        public string SearchName { get; set; }
    }

    [Validator(typeof(TransportVehicleOwnershipTypeValidator))]
    public partial class TransportVehicleOwnershipTypeModel : BaseAppEntityModel
    {
		
        /// <summary>
        /// Builds the nested search model up front. Every new instance, including one that model
        /// binding creates before it applies posted values, then holds a non-null ListModel. It
        /// becomes null only if a caller assigns null.
        /// </summary>
        public TransportVehicleOwnershipTypeModel()
        {
            ListModel = new TransportVehicleOwnershipTypeListModel();
        }

        [AppResourceDisplayName("Web.TransportVehicleOwnershipType.Fields.Name")]
        public string OwnershipTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleOwnershipType.Fields.IsExisting")]
        public bool IsExisting { get; set; }

        /// <summary>
        /// Unlike TransportVehicleStatusModel.IsDeleted, this has no display key.
        /// </summary>
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// Named UpdatedDate here rather than UpdatedOn. It is nullable, so a record with no update
        /// can carry no date or updater.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedDate { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }


        public TransportVehicleOwnershipTypeListModel ListModel { get; set; }
    }

    #endregion

    #region TransportVehicleClimateTypeModel

    public partial class TransportVehicleClimateTypeListModel : BaseAppModel
    {
        /// <summary>
        /// Shares its display key with TransportVehicleClimateTypeModel.ClimateType.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClimateType.Fields.ClimateType")]
        public string SearchClimateType { get; set; }

        /// <summary>
        /// UIHint makes the MVC editor and display helpers use the template named DateNullable. The
        /// nullable type lets an empty field bind as null, so either end of the date range can be
        /// left open.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClimateType.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClimateType.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }
    #endregion

    #region TransportVehicleTillTypeModel

    public partial class TransportVehicleTillTypeListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.TransportVehicleTillType.Fields.TillType")]
        public string SearchTillType { get; set; }

        /// <summary>
        /// Same pattern as the climate-type search: the DateNullable template and nullable bounds,
        /// so an empty field binds to null.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleTillType.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleTillType.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }

    #endregion

    #region TransportVehicleClimateTypeModel

    [Validator(typeof(TransportVehicleClimateTypeValidator))]
    public partial class TransportVehicleClimateTypeModel : BaseAppEntityModel
    {
        /// <summary>
        /// Nullable here. TransportVehicleTollTypeModel uses a plain int for its order number,
        /// which defaults to 0.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClimateType.Fields.ClimateType")]
        public string ClimateType { get; set; }


        /// <summary>
        /// Has no display key. Only the full name below is labelled for display.
        /// </summary>
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }


        public int? RecordUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedByUser")]
        public string RecordUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// The property initializer runs on every new instance, so a new climate type starts
        /// active. Model binding creates the instance before it assigns posted values, so true
        /// remains when no value is posted.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;
    }
    #endregion

    #region TransportVehicleTillTypeModel

    [Validator(typeof(TransportVehicleTillTypeValidator))]
    public partial class TransportVehicleTillTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.Common.Fields.OrderNumber")]
        public int? OrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTillType.Fields.TillType")]
        public string TillType { get; set; }


        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }


        public int? RecordUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedByUser")]
        public string RecordUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// Defaults to true in the same way as the climate-type model.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;
    }
    #endregion

    #region TransportVehicleTollTypeModel
    public partial class TransportVehicleTollTypeListModel : BaseAppModel
    {
        /// <summary>
        /// Search filters for toll types. The dates use the DateNullable template and are nullable,
        /// so an empty field binds to null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.Name")]
        public string SearchName { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }
    [Validator(typeof(TransportVehicleTollTypeValidator))]
    public partial class TransportVehicleTollTypeModel : BaseAppEntityModel
    {
        /// <summary>
        /// A non-nullable int, so it binds to 0 when no value is supplied. It is labelled with the
        /// toll type's own SortOrder key.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.SortOrder")]
        public int OrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.Name")]
        public string TollTypeName { get; set; }


        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.CreatedDate")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.CreatedUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.UpdatedDate")]
        public DateTime? UpdatedDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleTollType.Fields.UpdatedUser")]
        public int? LastUpdatedByUserId { get; set; }

        /// <summary>
        /// Holds whole UserModel objects rather than the id plus full-name pairs used elsewhere.
        /// Neither is initialized here, so both can be null.
        /// </summary>
        public UserModel CreatedUser { get; set; }
        public UserModel LastUpdatedByUser { get; set; }
    }
    #endregion

    #region TransportVehicleTypeModel

    [Validator(typeof(TransportVehicleTypeValidator))]
    public partial class TransportVehicleTypeModel : BaseAppEntityModel
    {

        [AppResourceDisplayName("Web.TransportVehicles.Types.Fields.VehicleTypeDescription")]
        public string VehicleTypeDescription { get; set; }

        /// <summary>
        /// Non-nullable decimals, so each capacity is 0 when nothing is bound.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Types.Fields.CapacityVolumeM3")]
        public decimal CapacityVolumeM3 { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Types.Fields.CapacityWeightTon")]
        public decimal CapacityWeightTon { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }


        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Has no display key and is not set here, so it defaults to false.
        /// </summary>
        public bool IsEditable { get; set; }

    }



    #endregion

    #region TransportVehicleWageListModel

    public partial class TransportVehicleWageListModel : BaseAppModel
    {

        /// <summary>
        /// Starts all three dropdown option lists empty, so a new instance never holds null lists
        /// unless a caller assigns one.
        /// </summary>
        public TransportVehicleWageListModel()
        {
            AvailableRegions = new List<SelectListItem>();
            AvailableTransportVehicleCategories = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.SearchCategory")]
        public int? SearchCategoryId { get; set; }

        /// <summary>
        /// Nullable, so an empty input binds to null. Nothing here requires SearchWageMin to be at
        /// most SearchWageMax.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.WageMin")]
        public decimal? SearchWageMin { get; set; }


        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.WageMax")]
        public decimal? SearchWageMax { get; set; }


        [AppResourceDisplayName("Web.Users.Fields.SelectedRegions")]
        public int? SearchRegionId { get; set; }


        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }


        /// <summary>
        /// UIHint selects the editor and display template named Document. The id is nullable, so no
        /// file can be chosen.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.TemplateFileId")]
        [UIHint("Document")]
        public int? TemplateFileId { get; set; }


        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehiclePlateNumber")]
        public string SearchVehiclePlateNumber { get; set; }

        /// <summary>
        /// SelectListItem option lists for the dropdowns of the matching Search*Id properties
        /// above.
        /// </summary>
        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }

    }
    #endregion
    #region TransportVehicleWageModels

    [Validator(typeof(TransportVehicleWageValidator))]
    public partial class TransportVehicleWageModel : BaseAppEntityModel
    {

        /// <summary>
        /// Creates the four option lists as empty lists, so a new model never starts with a null
        /// list.
        /// </summary>
        public TransportVehicleWageModel()
        {
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableCategories = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableTransportVehicles = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdatedDate")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }


        /// <summary>
        /// The region id and RegionName share one display key. The same id-plus-name pairing is
        /// used for vehicle type, vehicle and category below.
        /// </summary>
        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public int? RegionId { get; set; }


        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public string RegionName { get; set; }
        
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }
        
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }
        
        
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.TransportVehicle")]
        public int? TransportVehicleId { get; set; }
        
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.TransportVehicle")]
        public string TransportVehiclePlate { get; set; }
        

        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.CategoryName")]
        public int? TransportVehicleCategoryId { get; set; }


        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.CategoryName")]
        public string TransportVehicleCategoryName { get; set; }
        
        
        /// <summary>
        /// Nullable, so an empty wage input binds to null and can be caught by the validator rather
        /// than failing conversion.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.Wage")]
        public decimal? Wage { get; set; }


        /// <summary>
        /// UIHint selects the DateTime template. The value is nullable, so an empty field binds to
        /// null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleWage.Fields.EffectiveDate")]
        [UIHint("DateTime")]
        public DateTime? EffectiveDate { get; set; }


        public IList<SelectListItem> AvailableCategories { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }

    }
    #endregion

    public partial class TransportVehicleClearanceBalanceDetailModel : BaseAppEntityModel
    {
        /// <summary>
        /// Starts the three dropdown option lists empty. This model has no Validator attribute.
        /// </summary>
        public TransportVehicleClearanceBalanceDetailModel()
        {
            AvailableClearanceBalances = new List<SelectListItem>();
            AvailablePromotions = new List<SelectListItem>();
            AvailableFormulaParameters = new List<SelectListItem>();
        }

        /// <summary>
        /// Required as a plain int, so it binds to 0 when absent. The formula parameter and
        /// promotion ids below are nullable.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TransportVehicleClearance")]
        public int TransportVehicleClearanceBalanceId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.FormulaParameter")]
        public int? FormulaParameterId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.FormulaParameter")]
        public string FormulaParameterName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.Promotion")]
        public int? PromotionId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.Promotion")]
        public string PromotionNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.CalculationDate")]
        public DateTime CalculationDate { get; set; }

        /// <summary>
        /// CalculatedValue and CalculatedValueFormatted share one display key. Nothing here derives
        /// the formatted text from the value.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.CalculatedValue")]
        public decimal CalculatedValue { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.CalculatedValue")]
        public string CalculatedValueFormatted { get; set; }

        /// <summary>
        /// Labelled with a key from the customer rate card field group.
        /// </summary>
        [AppResourceDisplayName("web.customerratecard.fields.transportdestination")]
        public string TransportDestinationName { get;  set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.UpdatedByUser")]
        public int? UpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.UpdatedByUser")]
        public string UpdatedByUserFullName { get; set; }

        /// <summary>
        /// Nullable, has no display key and is not set in this class.
        /// </summary>
        public int? RelatedId { get; set; }

        public IList<SelectListItem> AvailableClearanceBalances { get; set; }
        public IList<SelectListItem> AvailablePromotions { get; set; }
        public IList<SelectListItem> AvailableFormulaParameters { get; set; }
    }

}
