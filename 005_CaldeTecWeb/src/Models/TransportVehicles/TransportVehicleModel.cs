/*
 * Holds the fields the transport-vehicle screens show or post: driver, ownership, brand and model,
 * equipment (till, climate, lift), insurance and inspection terms, and entry and leave dates. It
 * also carries the option lists behind the dropdowns and nested models for related records. The
 * constructor gives every list and nested model an empty instance and sets IsActive to true, so a
 * view or the MVC model binder can use them at once; filling the option lists is left to other
 * code. Most lookups come as a nullable id plus a text companion that shares its display key.
 * TransportVehicleValidator supplies the rules beyond the few attributes here.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Trailers;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.TransportVehicles;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportVehicles
{
    /// <summary>
    /// Binds this type to TransportVehicleValidator through FluentValidation's attribute lookup, so
    /// changing the model's validation rules means editing that validator class. The property
    /// attributes here carry only display names, UI hints, AllowHtml and a few length limits.
    /// </summary>
    [Validator(typeof(TransportVehicleValidator))]
    public class TransportVehicleModel : BaseAppEntityModel
    {
        /// <summary>
        /// Runs both when a controller builds the model and when the MVC default model binder
        /// creates it for a post, before posted values are assigned. Whatever is set here is
        /// therefore the value any field absent from the form keeps.
        /// </summary>
        public TransportVehicleModel()
        {
            // Every option list starts empty rather than null, so a view can render a dropdown
            // with no entries without a null check. A posted model gets these lists as empty
            // instances unless the form itself posts them. They must be refilled before the form
            // is shown again, for example after a failed validation.
            AvailableDrivers = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableTransportVehicleBoxTypes = new List<SelectListItem>();
            AvailableOwnershipTypes = new List<SelectListItem>();
            AvailableTransportVehicleStatuses = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableTransportVehicleCategories = new List<SelectListItem>();
            AvailableTransportVehicleLicenseOwners = new List<SelectListItem>();
            AvailableTransportVehicleFuelTypes = new List<SelectListItem>();
            AvailableChassisOwnershipTypes = new List<SelectListItem>();
            AvailableAirConOwnershipTypes = new List<SelectListItem>();
            AvailableLiftOwnershipTypes = new List<SelectListItem>();
            AvailableTollTypes = new List<SelectListItem>();
            AvailableTransportVehicleClasses = new List<SelectListItem>();
            AvailableVehicleBrands = new List<SelectListItem>();
            AvailableVehicleBrandModels = new List<SelectListItem>();
            AvailableCurrentAccounts = new List<SelectListItem>();
            AvailableTrailers = new List<SelectListItem>();
            AvailableTransportVehicleTillTypes = new List<SelectListItem>();
            AvailableTransportVehicleClimateTypes = new List<SelectListItem>();
            AvailableTransportVehicleLiftTypes = new List<SelectListItem>();
            AvailableTrafficInsuranceLicenceOwners = new List<SelectListItem>();
            AvailableInsuranceLicenceOwners = new List<SelectListItem>();
            AvailableCommodityLicenceOwners = new List<SelectListItem>();
            AvailableVehicleInspectionLicenceOwners = new List<SelectListItem>();
            AvailableTrafficInsuranceCompanies = new List<SelectListItem>();
            AvailableInsuranceCompanies = new List<SelectListItem>();
            AvailableCommodityInsuranceCompanies = new List<SelectListItem>();
            AvailableVehicleInspectionInsuranceCompanies = new List<SelectListItem>();
            // Starts empty so a multi-select with nothing chosen still binds to a list that can be
            // enumerated, rather than null.
            SelectedTransportDestinationIds = new List<int>();
            // Nested models are built eagerly so that views and the binder can reach their fields
            // by prefix without null references. Each construction of this model also runs their
            // constructors.
            NewDriverUserModel = new DriverUserModel();
            DriverUserModel = new DriverUserModel();
            TrailerInfoModel = new TrailerModel();
            NewCurrentAccountModel = new CurrentAccountModel();
            CurrentAccountModel = new CurrentAccountModel();
            NewTransportVehicleExpenseModel = new TransportVehicleExpenseModel();
            NewFuelPurchaseModel = new FuelPurchaseModel();
            // Because the binder runs this constructor first, a posted form that omits IsActive
            // still yields true, while one that posts it as false overrides it.
            IsActive = true;
        }
        /// <summary>
        /// Non-nullable with no display attribute, so an unset value reads as 0 rather than null.
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// Nullable: null means no driver is chosen, which an int could not express, since an empty
        /// dropdown selection would otherwise bind as 0.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.DriverUser")]
        public int? DriverUserId { get; set; }

        /// <summary>
        /// Shares its display key with DriverUserId so the label reads the same whether a view
        /// shows the picker or the stored name. Nothing in this class keeps the two in step; the
        /// name is set on its own.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.DriverUser")]
        public string DriverUserFullName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleBoxType")]
        public int? TransportVehicleBoxTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleBoxType")]
        public string TransportVehicleBoxTypeName { get; set; }

        /// <summary>
        /// Each plate number has its own resource key, so the two fields can be labelled
        /// differently.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehiclePlateNumber")]
        public string VehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehiclePlateNumber2")]
        public string VehiclePlateNumber2 { get; set; }

        /// <summary>
        /// AllowHtml makes MVC request validation skip this property, so posted markup is accepted
        /// without an exception and reaches the model as typed. Any view that writes it out
        /// unencoded shows that markup as is.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleNote")]
        [AllowHtml]
        public string VehicleNote { get; set; }

        /// <summary>
        /// Not nullable and not set by the constructor, so a freshly built model holds
        /// DateTime.MinValue here until a value is assigned.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleAddedDate")]
        public DateTime VehicleAddedDate { get; set; }
        /// <summary>
        /// The formatted and relative strings are plain properties. Nothing here derives them from
        /// VehicleAddedDate, so whoever changes the date must also refresh these.
        /// </summary>
        public string VehicleAddedDateFormatted { get; set; }
        public string VehicleAddedDateRelativeFormat { get; set; }

        /// <summary>
        /// A plain int, so an unset author reads as 0; AddedByUserFullName is a separate value, not
        /// a lookup.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// Defaults to false; this model only carries the flag and does nothing with it.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleOwnershipId")]
        public int? VehicleOwnershipId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleOwnershipId")]
        public string VehicleOwnershipDescription { get; set; }

        /// <summary>
        /// Nullable, unlike VehicleAddedDate, so no value stays null instead of falling back to
        /// DateTime.MinValue; its two formatted strings below likewise have to be filled in
        /// separately.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }
        public string RecordUpdateDateFormatted { get; set; }
        public string RecordUpdateDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleStatus")]
        public int? TransportVehicleStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleStatus")]
        public string TransportVehicleStatusName { get; set; }
        /// <summary>
        /// Holds a CSS class name for styling the status next to TransportVehicleStatusName;
        /// nothing here picks it from the status id.
        /// </summary>
        public string TransportVehicleStatusCssClass { get; set; }

        /// <summary>
        /// Only the chosen id is carried; no matching option list or name property exists in this
        /// model.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.SelectedRegisteredWarehouseId")]
        public int? SelectedRegisteredWarehouseId { get; set; }

        /// <summary>
        /// Holds several ids at once, unlike the single-value lookups, and matches
        /// AvailableTransportDestinations as its option source.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.SelectedTransportDestinations")]
        public IList<int> SelectedTransportDestinationIds { get; set; }

        /// <summary>
        /// A single string under the same display key as the id list; it is not built from
        /// SelectedTransportDestinationIds in this class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.SelectedTransportDestinations")]
        public string SelectedTransportDestinationNames { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.ModelYear")]
        public int? ModelYear { get; set; }
        /// <summary>
        /// Set independently of ModelYear: assigning one does not change the other, and ModelAge
        /// has no display attribute.
        /// </summary>
        public int? ModelAge { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleModelName")]
        public string VehicleModelName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleCategory")]
        public int? TransportVehicleCategoryId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleCategory")]
        public string TransportVehicleCategoryInfo { get; set; }

        /// <summary>
        /// Nullable with no range attribute, so any int including zero or a negative number binds
        /// here; limits, if any, come from the validator.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.AxleCount")]
        public int? AxleCount { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner")]
        public int? TransportVehicleLicenseOwnerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner")]
        public string TransportVehicleLicenseOwnerName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleLegacySystemId")]
        public int? VehicleLegacySystemId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.EngineNumber")]
        public string EngineNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.ChassisNumber")]
        public string ChassisNumber { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleFuelType")]
        public int? TransportVehicleFuelTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleFuelType")]
        public string TransportVehicleFuelTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.ChassisOwnershipType")]
        public int? ChassisOwnershipTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.ChassisOwnershipType")]
        public string ChassisOwnershipTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.AirConOwnershipType")]
        public int? AirConOwnershipTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.AirConOwnershipType")]
        public string AirConOwnershipTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.LiftOwnershipType")]
        public int? LiftOwnershipTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.LiftOwnershipType")]
        public string LiftOwnershipTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TollType")]
        public int? TollTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TollType")]
        public string TollTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TollDeviceNumber")]
        public string TollDeviceNumber { get; set; }

        /// <summary>
        /// Stored as a nullable int, so readings above Int32.MaxValue cannot be held and fail to
        /// bind.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleKm")]
        public int? VehicleKm { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TyreSize1")]
        public string TyreSize1 { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TyreSize2")]
        public string TyreSize2 { get; set; }

        /// <summary>
        /// Nullable like the other measurements, so a blank form field binds as null rather than 0.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.EngineVolume")]
        public int? EngineVolume { get; set; }

        /// <summary>
        /// Plain bools default to false and, unlike IsActive, are not changed by the constructor.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.IsPassengerVehicle")]
        public bool IsPassengerVehicle { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.IsServiceVehicle")]
        public bool IsServiceVehicle { get; set; }

        /// <summary>
        /// UIHint makes MVC pick the "DateTime" editor and display templates for this property
        /// rather than the default ones.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleEntryDate")]
        [UIHint("DateTime")]
        public DateTime? VehicleEntryDate { get; set; }

        /// <summary>
        /// Nothing in this class requires the leave date to follow VehicleEntryDate or to be set
        /// together with LeaveReason.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleLeaveDate")]
        [UIHint("DateTime")]
        public DateTime? VehicleLeaveDate { get; set; }

        /// <summary>
        /// Like VehicleNote, exempt from request validation through AllowHtml, so posted markup is
        /// kept as typed.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.LeaveReason")]
        [AllowHtml]
        public string LeaveReason { get; set; }

        /// <summary>
        /// Its default of true comes from the constructor, not from an attribute.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClass")]
        public int? TransportVehicleClassId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClass")]
        public string TransportVehicleClassName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.IsDigitalTachograph")]
        public bool IsDigitalTachograph { get; set; }

        /// <summary>
        /// Brand and brand model are independent nullable ids with separate option lists; this
        /// class does not check that the chosen model belongs to the chosen brand.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleBrand")]
        public int? VehicleBrandId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleBrand")]
        public string VehicleBrandName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleBrandModel")]
        public int? VehicleBrandModelId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleBrandModel")]
        public string VehicleBrandModelName { get; set; }

        /// <summary>
        /// Only the id is kept for the trailer; details of the trailer travel separately in
        /// TrailerInfoModel.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.Trailer")]
        public int? TrailerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.LoadingDestinationBelongsTo")]
        public string LoadingDestinationBelongsTo { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleTillTypeName")]
        public int? TransportVehicleTillTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleTillTypeName")]
        public string TransportVehicleTillTypeName { get; set; }

        /// <summary>
        /// MaxLength declares a 50-character limit on this text. The climate and lift model fields
        /// below carry the same limit.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleTillTypeModel")]
        [MaxLength(50)]
        public string TransportVehicleTillTypeModel { get; set; }

        /// <summary>
        /// A year stored as a nullable int with no range attribute; the climate and lift year
        /// fields follow the same pattern.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleTillTypeYear")]
        public int? TransportVehicleTillTypeYear { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClimateTypeName")]
        public int? TransportVehicleClimateTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClimateTypeName")]
        public string TransportVehicleClimateTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClimateTypeModel")]
        [MaxLength(50)]
        public string TransportVehicleClimateTypeModel { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleClimateTypeYear")]
        public int? TransportVehicleClimateTypeYear { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLiftTypeName")]
        public int? TransportVehicleLiftTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLiftTypeName")]
        public string TransportVehicleLiftTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLiftTypeModel")]
        [MaxLength(50)]
        public string TransportVehicleLiftTypeModel { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TransportVehicleLiftTypeYear")]
        public int? TransportVehicleLiftTypeYear { get; set; }

        /// <summary>
        /// Each of the four coverage groups (traffic insurance, insurance, commodity, vehicle
        /// inspection) repeats the same shape. Each has an end date with the DateTime UI hint, a
        /// company id and name, and a licence owner id and name, and each has its own pair of
        /// option lists below.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TrafficInsuranceEndDate")]
        [UIHint("DateTime")]
        public DateTime? TrafficInsuranceEndDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TrafficInsuranceCompanyName")]
        public int? TrafficInsuranceCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TrafficInsuranceCompanyName")]
        public string TrafficInsuranceCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TrafficInsuranceLicenceOwnerName")]
        public int? TrafficInsuranceLicenceOwnerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.TrafficInsuranceLicenceOwnerName")]
        public string TrafficInsuranceLicenceOwnerName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.InsuranceEndDate")]
        [UIHint("DateTime")]
        public DateTime? InsuranceEndDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.InsuranceCompanyName")]
        public int? InsuranceCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.InsuranceCompanyName")]
        public string InsuranceCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.InsuranceLicenceOwnerName")]
        public int? InsuranceLicenceOwnerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.InsuranceLicenceOwnerName")]
        public string InsuranceLicenceOwnerName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.CommodityEndDate")]
        [UIHint("DateTime")]
        public DateTime? CommodityEndDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.CommodityInsuranceCompanyName")]
        public int? CommodityInsuranceCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.CommodityInsuranceCompanyName")]
        public string CommodityInsuranceCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.CommodityLicenceOwnerName")]
        public int? CommodityLicenceOwnerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.CommodityLicenceOwnerName")]
        public string CommodityLicenceOwnerName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleInspectionEndDate")]
        [UIHint("DateTime")]
        public DateTime? VehicleInspectionEndDate { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleInspectionInsuranceCompanyName")]
        public int? VehicleInspectionInsuranceCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleInspectionInsuranceCompanyName")]
        public string VehicleInspectionInsuranceCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleInspectionLicenceOwnerName")]
        public int? VehicleInspectionLicenceOwnerId { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.VehicleInspectionLicenceOwnerName")]
        public string VehicleInspectionLicenceOwnerName { get; set; }

        [AppResourceDisplayName("Web.TransportVehicles.Fields.IsTachographUndertaking")]
        public bool IsTachographUndertaking { get; set; }

        /// <summary>
        /// Option lists for the dropdowns, one per lookup; each is paired with an id property above
        /// by name only, so the binder never writes into them.
        /// </summary>
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableOwnershipTypes { get; set; }
        public IList<SelectListItem> AvailableDrivers { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleBoxTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleStatuses { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleLicenseOwners { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleFuelTypes { get; set; }
        public IList<SelectListItem> AvailableChassisOwnershipTypes { get; set; }
        public IList<SelectListItem> AvailableAirConOwnershipTypes { get; set; }
        public IList<SelectListItem> AvailableLiftOwnershipTypes { get; set; }
        public IList<SelectListItem> AvailableTollTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleClasses { get; set; }
        public IList<SelectListItem> AvailableVehicleBrands { get; set; }
        public IList<SelectListItem> AvailableVehicleBrandModels { get; set; }
        public IList<SelectListItem> AvailableCurrentAccounts { get; set; }
        public IList<SelectListItem> AvailableTrailers { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTillTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleClimateTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleLiftTypes { get; set; }
        public IList<SelectListItem> AvailableTrafficInsuranceLicenceOwners { get; set; }
        public IList<SelectListItem> AvailableInsuranceLicenceOwners { get; set; }
        public IList<SelectListItem> AvailableCommodityLicenceOwners { get; set; }
        public IList<SelectListItem> AvailableVehicleInspectionLicenceOwners { get; set; }
        public IList<SelectListItem> AvailableTrafficInsuranceCompanies { get; set; }
        public IList<SelectListItem> AvailableInsuranceCompanies { get; set; }
        public IList<SelectListItem> AvailableCommodityInsuranceCompanies { get; set; }
        public IList<SelectListItem> AvailableVehicleInspectionInsuranceCompanies { get; set; }
        /// <summary>
        /// The New* models and their counterparts are separate instances of the same types, kept
        /// side by side so a view can address each under its own prefix.
        /// </summary>
        public DriverUserModel NewDriverUserModel { get; set; }
        public DriverUserModel DriverUserModel { get; set; }
        public TrailerModel TrailerInfoModel { get; set; }
        public CurrentAccountModel NewCurrentAccountModel { get; set; }
        public CurrentAccountModel CurrentAccountModel { get; set; }
        /// <summary>
        /// The expense and fuel-purchase models exist only in their New* form here and start as
        /// empty instances from the constructor.
        /// </summary>
        public TransportVehicleExpenseModel NewTransportVehicleExpenseModel { get; set; }
        public FuelPurchaseModel NewFuelPurchaseModel { get; set; }

    }
}
