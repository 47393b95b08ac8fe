/*
 * Defines the view models for vehicle clearances: a search filter, the clearance itself, and the
 * per-current-account balance rows under a clearance. The filter and the clearance each name a
 * FluentValidation validator through the Validator attribute. The balance row has no such
 * attribute, so it gets no FluentValidation rules that way. Every constructor creates its option
 * lists empty, and the balance row also creates an empty detail list, so a new instance can be
 * rendered or enumerated at once. Nullable ids and dates mark values a user may leave unchosen;
 * counts and amounts are plain value types.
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
    #region TransportVehicleClearanceListModel

    /// <summary>
    /// Search filters of the vehicle clearance (settlement run) list.
    /// </summary>
    [Validator(typeof(TransportVehicleClearanceListModelValidator))]
    public partial class TransportVehicleClearanceListModel : BaseAppModel
    {
        /// <summary>
        /// Only the four option lists are created here. Every search value starts as null.
        /// </summary>
        public TransportVehicleClearanceListModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableWarehouses = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Company")]
        public int? SearchCompanyId { get; set; }

        /// <summary>
        /// The vehicle filter is nullable, so leaving the drop-down unselected binds as null
        /// instead of 0.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportVehicle")]
        public int? SearchVehicleId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Region")]
        public int? SearchRegionId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        /// <summary>
        /// UIHint selects the DateNullable editor template, and DateTime? lets an empty input bind
        /// as null, so either end of the search range can be left blank.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceFromDate")]
        public DateTime? SearchClearanceFromDate { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceToDate")]
        public DateTime? SearchClearanceToDate { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableWarehouses { get; set; }
    }

    #endregion

    #region TransportVehicleClearanceModel

    /// <summary>
    /// Form and grid model of a vehicle clearance. The dates are nullable so that an empty input
    /// reaches the validator as missing.
    /// </summary>
    [Validator(typeof(TransportVehicleClearanceValidator))]
    public partial class TransportVehicleClearanceModel : BaseAppEntityModel
    {
        /// <summary>
        /// Only the option lists are created here. RegionIds and WarehouseIds stay null until they
        /// are bound or set.
        /// </summary>
        public TransportVehicleClearanceModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableWarehouses = new List<SelectListItem>();
        }

        /// <summary>
        /// The company id is nullable, so an unselected company binds as null. CompanyName below is
        /// the grid text that pairs with it under the same label.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Company")]
        public int? CompanyId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportVehicle")]
        public int? TransportVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportVehicle")]
        public string TransportVehiclePlate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public string TransportDestinationInfo { get; set; }

        /// <summary>
        /// This is a single region id and name. The RegionIds and RegionNames pair below is a
        /// separate multi-value field with the same label, and nothing here keeps the two in step.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Region")]
        public int? RegionId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Region")]
        public string RegionName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Region")]
        public int[] RegionIds { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Region")]
        public string RegionNames { get; set; }

        /// <summary>
        /// Several warehouses can be chosen here. AvailableWarehouses supplies their options and
        /// WarehouseNames the display text.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Warehouse")]
        public int[] WarehouseIds { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.Warehouse")]
        public string WarehouseNames { get; set; }

        /// <summary>
        /// The warehouse destination type the warehouse list is limited to; set by the factory.
        /// </summary>
        public int? WarehouseTypeId { get; set; }

        /// <summary>
        /// This date is non-nullable, so it is never null and holds DateTime.MinValue when not set.
        /// The from and to dates below are optional.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportVehicleClearanceDate")]
        public DateTime TransportVehicleClearanceDate { get; set; }

        /// <summary>
        /// This is the start of the range that ends at ClearanceToDate. The model itself does not
        /// check that it comes before the end date.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceFromDate")]
        public DateTime? ClearanceFromDate { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceToDate")]
        public DateTime? ClearanceToDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceDescription")]
        public string ClearanceDescription { get; set; }

        /// <summary>
        /// The status is a plain int code, and the meaning of each value is not defined in this
        /// class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ClearanceStatus")]
        public int ClearanceStatus { get; set; }

        /// <summary>
        /// The counters are non-nullable ints, so a clearance with nothing counted reports 0 rather
        /// than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TotalOrder")]
        public int TotalOrder { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TotalVehicle")]
        public int TotalVehicle { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.CalculatedVehicle")]
        public int CalculatedVehicle { get; set; }

        /// <summary>
        /// The approval data is a group of flag, date and user name. Only the flag is non-nullable,
        /// so an unapproved record can carry a null date and name.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.IsApproved")]
        public bool IsApproved { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }

        /// <summary>
        /// The creation date is required while UpdatedOn is nullable, so a record that has no
        /// update can show no update date.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string UpdatedByUserFullName { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableWarehouses { get; set; }
    }

    #endregion

    #region TransportVehicleClearanceBalanceModel

    /// <summary>
    /// Row of a clearance's balance grid: one current account's settled total.
    /// </summary>
    public partial class TransportVehicleClearanceBalanceModel : BaseAppEntityModel
    {
        /// <summary>
        /// Besides the option lists, ClearanceDetail is created empty here. A balance read without
        /// its details therefore yields an empty collection rather than null.
        /// </summary>
        public TransportVehicleClearanceBalanceModel()
        {
            AvailableCurrentAccounts = new List<SelectListItem>();
            AvailableUnitOfMeasures = new List<SelectListItem>();
            AvailableClearances = new List<SelectListItem>();
            ClearanceDetail = new List<TransportVehicleClearanceBalanceDetailModel>();
        }

        /// <summary>
        /// This non-nullable link to the parent clearance defaults to 0 when not set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TransportVehicleClearance")]
        public int TransportVehicleClearanceId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.CurrentAccount")]
        public int CurrentAccountId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.CurrentAccount")]
        public string CurrentAccountName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.PlateNumber")]
        public string PlateNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalTransferCount")]
        public int TotalTransferCount { get; set; }

        /// <summary>
        /// The raw decimal sits beside TotalClearanceAmountFormatted, which holds the display
        /// string. The two are set separately, and neither is derived from the other here.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalClearanceAmount")]
        public decimal TotalClearanceAmount { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalClearanceAmount")]
        public string TotalClearanceAmountFormatted { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.Currency")]
        public int CurrencyId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.Currency")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// These totals and rates are nullable, so a row can leave any of them unknown instead of
        /// reporting 0.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalActualKM")]
        public int? TotalActualKM { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalExtraKM")]
        public int? TotalExtraKM { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalFuelNeed")]
        public decimal? TotalFuelNeed { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.TotalFuelPurchased")]
        public decimal? TotalFuelPurchased { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.FuelUnitPrice")]
        public decimal? FuelUnitPrice { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.MaxConsumptionRate")]
        public decimal? MaxConsumptionRate { get; set; }

        /// <summary>
        /// This non-nullable count is 0 when not set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearanceBalance.Fields.NonWorkingDaysCount")]
        public int NonWorkingDaysCount { get; set; }

        /// <summary>
        /// The approval fields reuse the clearance resource keys, so their labels read the same in
        /// the clearance grid and the balance grid.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.IsApproved")]
        public bool IsApproved { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string UpdatedByUserFullName { get; set; }

        /// <summary>
        /// Detail rows of the balance; loaded by the balance detail grid, not by the mapping.
        /// </summary>
        public IList<TransportVehicleClearanceBalanceDetailModel> ClearanceDetail { get; set; }

        /// <summary>
        /// These are the option lists for editing a balance row: current accounts, units of measure
        /// and clearances.
        /// </summary>
        public IList<SelectListItem> AvailableCurrentAccounts { get; set; }
        public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
        public IList<SelectListItem> AvailableClearances { get; set; }
    }

    #endregion
}
