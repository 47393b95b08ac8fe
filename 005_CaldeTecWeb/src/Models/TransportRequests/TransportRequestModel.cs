/*
 * Carries one transport request between controllers and views. Plain fields hold stored ids next
 * to their display names. Enum-typed properties read and write those same integer ids instead of
 * keeping their own values. The Available lists, the New models and the child collections hold
 * drop-down options, blank sub-forms and related records. Labels come from resource keys through
 * AppResourceDisplayName, and field rules sit in TransportRequestValidator rather than in data
 * annotations. The constructor creates the lists and nested models, but leaves the two array
 * properties null.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportVehicles;
using FluentValidation.Attributes;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Validators.TransportRequests;
using CaldeTec.Web.Models.Materials;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportRequests
{
    /// <summary>
    /// The FluentValidation Validator attribute names TransportRequestValidator as the validator
    /// for this model, so the rules for these fields are defined in that class and not through
    /// attributes here.
    /// </summary>
    [Validator(typeof(TransportRequestValidator))]
    public class TransportRequestModel : BaseAppEntityModel
    {
        /// <summary>
        /// Allocates every IList and nested model, so a fresh instance can be looped over or
        /// rendered without null checks even when a controller fills nothing.
        /// SearchInviteCompanyIds and RequiredLicenseIdsArray are not allocated and start as null.
        /// </summary>
        public TransportRequestModel()
        {
            AvailableTransportVehicleTypes= new List<SelectListItem>();
            AvailableTransportVehicleBoxTypes= new List<SelectListItem>();
            AvailableTransportRequestStatuses = new List<SelectListItem>();
            AvailableTransportationLicenses = new List<SelectListItem>();
            AvailableTransportRequestBiddingTypes = new List<SelectListItem>();
            AvailableBiddingAvailabilities= new List<SelectListItem>();
            AvailablePaymentTypes = new List<SelectListItem>();
            AvailableTargetingCategories = new List<SelectListItem>();
            NewTransportDestinationModel = new TransportDestinationModel();
            NewTransportVehicleTypeModel = new TransportVehicleTypeModel();
            NewTransportVehicleBoxTypeModel = new TransportVehicleBoxTypeModel();
            NewTransportRequestDestinationMaterialModel = new TransportRequestDestinationMaterialModel();
            NewMaterialModel = new MaterialModel();
            NewMaterialGroupModel = new MaterialGroupModel();
            NewTransportRequestFileModel = new TransportRequestFileModel();
            NewTransportRequestFaqModel = new TransportRequestFaqModel();
            NewTransportRequestFaqAnswerModel = new TransportRequestFaqAnswerModel();
            TransportRequestDestinationsModels = new List<TransportRequestDestinationModel>();
            TransportRequestFileModels = new List<TransportRequestFileModel>();
            TransportRequestStatusModel = new TransportRequestStatusModel();
            CompanyModel = new CompanyModel();
            AvailableInviteCompanies = new List<SelectListItem>();
            TransportRequestInviteeModels = new List<TransportRequestInviteeModel>();
            // AvailabilityId starts at -2, not null, so a new instance keeps -2 until a controller
            // or model binder overwrites it. A null check on AvailabilityId will not treat a fresh
            // model as unset.
            AvailabilityId = -2;

        }

        #region Models Specific Properties

        /// <summary>
        /// CompanyId and CompanyName share one resource key, so both get the same label. The same
        /// id/name pairing with a shared key repeats for vehicle type, box type, status, targeting
        /// category and payment type.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.Company")]
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.Company")]
        public string CompanyName { get; set; }

        /// <summary>
        /// UserId and UserPhone have no display attribute, so their labels fall back to the
        /// property names.
        /// </summary>
        public int UserId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.User")]
        public string UserFullName { get; set; }
        public string UserPhone { get; set; }
        public int TransportRequestTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestType")]
        public string TransportRequestTypeName { get; set; }

        /// <summary>
        /// Has no backing field of its own and reads and writes TransportRequestTypeId directly, so
        /// the two can never disagree. The getter casts without a range check: an id of 3 yields
        /// (TransportRequestType)3 whether or not that value is defined, and a default id of 0
        /// yields the enum's zero value.
        /// </summary>
        public TransportRequestType TransportRequestType
        {
            get => (TransportRequestType)TransportRequestTypeId;
            set => TransportRequestTypeId = (int)value;
        }

        [AppResourceDisplayName("Web.TransportRequest.Fields.PlannedLoadingDateTime")]
        [UIHint("PlannedLoadingDateTime")]
        public DateTime? PlannedLoadingDateTime { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.PlannedUnloadingDateTime")]
        [UIHint("PlannedUnloadingDateTime")]
        public DateTime? PlannedUnloadingDateTime { get; set; }


        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestNumber")]
        public string TransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleBoxType")]
        public int? TransportVehicleBoxTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleBoxType")]
        public string TransportVehicleBoxTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestName")]
        public string TransportRequestName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.Description")]
        public string Description { get; set; }

        /// <summary>
        /// Nothing in this class ties ManualPrice to HasManualPrice. ManualPrice can be null while
        /// the flag is true, or set while it is false.
        /// </summary>
        public bool HasManualPrice { get; set; }
        public decimal? ManualPrice { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestStatus")]
        public int? TransportRequestStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestStatus")]
        public string TransportRequestStatusName { get; set; }

        /// <summary>
        /// Unlike the other dates this one is not nullable, so an instance that is never assigned
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestCreateDate")]
        public DateTime TransportRequestCreateDate { get; set; }

        public bool IsTemporary { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public int? DeletedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public string DeletedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        public bool InvitesSent { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTransportVolume")]
        public decimal? TotalTransportVolume { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTransportWeight")]
        public decimal? TotalTransportWeight { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.NumberOfTransportVehicle")]
        public int? NumberOfTransportVehicle { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.AverageVolumePerVehicle")]
        public decimal? AverageVolumePerVehicle { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.AverageWeightPerVehicle")]
        public decimal? AverageWeightPerVehicle { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.DailyRounds")]
        public int? DailyRounds { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.DailyTonnage")]
        public decimal? DailyTonnage { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.MonthlyRounds")]
        public int? MonthlyRounds { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.MonthlyTonnage")]
        public decimal? MonthlyTonnage { get; set; }

        /// <summary>
        /// UIHint makes MVC look for an editor or display template named ProjectStartDate. The
        /// label comes from the ProjectStartDate2 resource key, not one matching the property name.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.ProjectStartDate2")]
        [UIHint("ProjectStartDate")]
        public DateTime? ProjectStartDate { get; set; }

        /// <summary>
        /// ProjectEndDate uses the general DateNullable template, while the other date fields name
        /// templates of their own.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.ProjectEndDate")]
        [UIHint("DateNullable")]
        public DateTime? ProjectEndDate { get; set; }

        public int? TransportRequestBiddingTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestBiddingType")]
        public string TransportRequestBiddingTypeName { get; set; }

        /// <summary>
        /// Works like TransportRequestType but is nullable. A null TransportRequestBiddingTypeId
        /// reads as a null enum, and assigning null clears the id. Non-null ids are cast without
        /// checking that the value is defined.
        /// </summary>
        public TransportRequestBiddingType? TransportRequestBiddingType
        {
            get => (TransportRequestBiddingType?)TransportRequestBiddingTypeId;
            set => TransportRequestBiddingTypeId = (int?)value;
        }

        [AppResourceDisplayName("Web.TransportRequest.Fields.HasStopoverCost")]
        public bool HasStopoverCost { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.HasAccommodationCost")]
        public bool HasAccommodationCost { get; set; }

        /// <summary>
        /// Keeps the flag and the amount as separate properties. A per-vehicle tonnage guarantee
        /// can be present or null whatever HasGuarenteeOfTonnagePerVehicle says.
        /// </summary>
        public bool HasGuarenteeOfTonnagePerVehicle { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.GuarenteeOfTonnagePerVehicle")]
        public int? GuarenteeOfTonnagePerVehicle { get; set; }

        /// <summary>
        /// Required licenses appear three ways under one label: an id string, a nullable-int array
        /// and a names string. This class converts between none of them, so whatever fills the
        /// model decides how they correspond.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.RequiredLicenseIds")]
        public string RequiredLicenseIds { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.RequiredLicenseIds")]
        public int?[] RequiredLicenseIdsArray { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.RequiredLicenseIds")]
        public string RequiredLicenseNames { get; set; }

        public bool ShowRequiredLicenseIds { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.HasFinancialLiabilityInsurance")]
        public bool HasFinancialLiabilityInsurance { get; set; }


        [AppResourceDisplayName("Web.TransportRequest.Fields.IsPublic")]
        public bool IsPublic { get; set; }
       

        [AppResourceDisplayName("Web.TransportRequest.Fields.HideCompanyName")]
        public bool HideCompanyName { get; set; }
        public bool ShowHideCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestExpireDate")]
        [UIHint("TransportRequestExpireDate")]
        public DateTime? TransportRequestExpireDate { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.Availability")]
        public int?  AvailabilityId{ get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestPaymentType")]
        public int? TransportRequestPaymentTypeId { get; set; }

        /// <summary>
        /// Same pattern as TransportRequestBiddingType. The nullable enum is a view over
        /// TransportRequestPaymentTypeId: null maps to null both ways, and other ids are cast
        /// without a range check.
        /// </summary>
        public TransportRequestPaymentType? TransportRequestPaymentType
        {
            get => (TransportRequestPaymentType?)TransportRequestPaymentTypeId;
            set => TransportRequestPaymentTypeId = (int?)value;
        }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestPaymentType")]
        public string TransportRequestPaymentTypeName { get; set; }

        /// <summary>
        /// Has no display attribute, unlike the two payment-detail fields below it.
        /// </summary>
        public string TransportRequestPaymentDetailTitle { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestPaymentDetail")]
        public string TransportRequestPaymentDetail { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestPaymentDetail2")]
        public string TransportRequestPaymentDetail2 { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TargetingCategory")]
        public int? TargetingCategoryId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TargetingCategory")]
        public string TargetingCategoryName { get; set; }




        [AppResourceDisplayName("Web.TransportRequest.Fields.LoadingDestinations")]
        public string LoadingDestinations { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.UnloadingDestinations")]
        public string UnloadingDestinations { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTonnage")]
        public decimal? TotalTonnage { get; set; }

        /// <summary>
        /// These state and permission flags are plain settable booleans that default to false.
        /// Nothing in this class computes them, so a model built without setting them reports every
        /// one of them as false.
        /// </summary>
        public bool IsEditable { get; set; }
        public bool IsExpired { get; set; }
        public bool IsBiddable { get; set; }
        public bool IsAccepted { get; set; }
        public bool IsCancelled { get; set; }
        public bool CanAddTransportVehicleType { get; set; }
        public bool CanAddTransportVehicleBoxType { get; set; }
        public bool CanAddMaterialGroup { get; set; }

        /// <summary>
        /// Defaults to 0 when no count is assigned.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestBiddingCount")]
        public int TransportRequestBiddingCount { get; set; }


        /// <summary>
        /// Allocated empty by the constructor, so it is never null unless a caller assigns null.
        /// </summary>
        public IList<TransportRequestInviteeModel> TransportRequestInviteeModels { get; set; }

        #endregion
        #region Models For Controls
        /// <summary>
        /// Each option list starts empty, and a drop-down bound to one shows no choices until a
        /// controller adds SelectListItem entries.
        /// </summary>
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleBoxTypes { get; set; }
        public IList<SelectListItem> AvailableTransportRequestStatuses { get; set; }
        public IList<SelectListItem> AvailableTransportationLicenses { get; set; }
        public IList<SelectListItem> AvailableTransportRequestBiddingTypes { get; set; }
        public IList<SelectListItem> AvailableBiddingAvailabilities { get; set; }
        public IList<SelectListItem> AvailablePaymentTypes { get; set; }
        public IList<SelectListItem> AvailableTargetingCategories { get; set; }

        /// <summary>
        /// These nested models start as blank instances, never null. Their fields hold defaults
        /// until something binds or assigns them, independently of the parent request's own values.
        /// </summary>
        public TransportDestinationModel NewTransportDestinationModel { get; set; }
        public TransportVehicleTypeModel NewTransportVehicleTypeModel { get; set; }
        public TransportVehicleBoxTypeModel NewTransportVehicleBoxTypeModel { get; set; }
        public TransportRequestDestinationMaterialModel NewTransportRequestDestinationMaterialModel { get; set; }
        public MaterialModel NewMaterialModel { get; set; }
        public MaterialGroupModel NewMaterialGroupModel { get; set; }
        public TransportRequestFileModel NewTransportRequestFileModel { get; set; }
        public TransportRequestFaqModel NewTransportRequestFaqModel { get; set; }
        public TransportRequestFaqAnswerModel NewTransportRequestFaqAnswerModel { get; set; }


        /// <summary>
        /// Child records of the request. The two lists start empty, and the status and company
        /// models start as blank instances. Nothing here keeps them in step with the scalar ids
        /// such as CompanyId or TransportRequestStatusId.
        /// </summary>
        public IList<TransportRequestDestinationModel> TransportRequestDestinationsModels { get; set; }
        public IList<TransportRequestFileModel> TransportRequestFileModels { get; set; }
        public TransportRequestStatusModel TransportRequestStatusModel { get; set; }
        public CompanyModel CompanyModel { get; set; }


        #endregion
        /// <summary>
        /// Not allocated by the constructor, so it stays null until a binder or caller supplies
        /// values. AvailableInviteCompanies, which lists the options, is allocated.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.SearchInviteCompanyIds")]
        public int[] SearchInviteCompanyIds{ get; set; }

        public IList<SelectListItem> AvailableInviteCompanies { get; set; }
    }
}
