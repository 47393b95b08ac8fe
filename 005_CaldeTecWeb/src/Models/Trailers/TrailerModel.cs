/*
 * Carries one trailer for the edit form and the grid, checked by TrailerModelValidator. Most
 * references come as a nullable id, bound from a drop-down built from one of the eight select
 * lists, and each is paired with a display string. The value, age and audit fields complete it.
 * The value has its own currency id and a formatted text form, and the age is derived from the
 * model year by TrailerModelMappingAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Trailers;

namespace CaldeTec.Web.Models.Trailers
{
    /// <summary>
    /// Form and grid model of a trailer. The id fields are nullable so that an unchosen drop-down
    /// binds as null; TrailerModelValidator rejects the required ones.
    /// </summary>
    [Validator(typeof(TrailerModelValidator))]
    public partial class TrailerModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// The select lists start empty, so the factory can insert its placeholder entries.
        /// </summary>
        public TrailerModel()
        {
            AvailableOwnerCompanies = new List<SelectListItem>();
            AvailableBrands = new List<SelectListItem>();
            AvailableVehicleBrandModels = new List<SelectListItem>();
            AvailableTrailerTypes = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableVehicleOwnerships = new List<SelectListItem>();
            AvailableCurrencies = new List<SelectListItem>();
            AvailableTransportVehicleLicenseOwnerships = new List<SelectListItem>();
        }

        #endregion

        #region Fields

        [AppResourceDisplayName("Web.Trailers.Fields.PlateNumber")]
        public string PlateNumber { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TrailerCode")]
        public string TrailerCode { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.FrameNumber")]
        public string FrameNumber { get; set; }

        /// <summary>
        /// Id and name share one resource key, so the form field and the text column carry the same
        /// label; the same pairing repeats for brand, trailer type, destination and both
        /// ownerships.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.OwnerCompany")]
        public int? OwnerCompanyId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.OwnerCompany")]
        public string OwnerCompanyName { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.Brand")]
        public int? BrandId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.Brand")]
        public string BrandName { get; set; }

        /// <summary>
        /// Has no display string partner, unlike the other reference ids.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.VehicleModel")]
        public int? VehicleModelId { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TrailerType")]
        public int? TrailerTypeId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.TrailerType")]
        public string TrailerTypeName { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }
        /// <summary>
        /// The display partner here is an info string rather than a name.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.TransportDestination")]
        public string TransportDestinationInfo { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.VehicleOwnership")]
        public int? VehicleOwnershipId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.VehicleOwnership")]
        public string VehicleOwnershipName { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TrailerLicenseOwnership")]
        public int? TrailerLicenseOwnershipId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.TrailerLicenseOwnership")]
        public string TrailerLicenseOwnershipName { get; set; }

        /// <summary>
        /// Nullable, so an empty box binds as null; TrailerAge is computed from this year, so a
        /// null year leaves the age with no source.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.ModelYear")]
        public int? ModelYear { get; set; }

        /// <summary>
        /// Calendar years since the model year; filled by TrailerModelMappingAction.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.TrailerAge")]
        public int? TrailerAge { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.PalletCount")]
        public int? PalletCount { get; set; }

        /// <summary>
        /// UIHint makes EditorFor and DisplayFor use the template named DateNullable for this
        /// property.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Trailers.Fields.EntryDate")]
        public DateTime? EntryDate { get; set; }

        /// <summary>
        /// VehicleValue, VehicleValueCurrencyId and VehicleValueFormatted describe one amount: the
        /// number, its currency and a text form; the text form shares the value's label.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.VehicleValue")]
        public decimal? VehicleValue { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.VehicleValueCurrency")]
        public int? VehicleValueCurrencyId { get; set; }
        [AppResourceDisplayName("Web.Trailers.Fields.VehicleValue")]
        public string VehicleValueFormatted { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.IsInUse")]
        public bool IsInUse { get; set; }

        /// <summary>
        /// Starts true, so a new trailer form shows the box ticked. MVC's CheckBox helper posts
        /// false for an unticked box, so this default never overrides an explicit choice.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; } = true;

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// CreatedOn is a non-nullable DateTime and reads DateTime.MinValue until set, while
        /// UpdatedOn is null until set.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        #endregion

        #region Lists

        /// <summary>
        /// These lists feed the form's drop-downs. The constructor makes each one empty, not null,
        /// though a setter can still replace it with null.
        /// </summary>
        public IList<SelectListItem> AvailableOwnerCompanies { get; set; }
        public IList<SelectListItem> AvailableBrands { get; set; }
        public IList<SelectListItem> AvailableVehicleBrandModels { get; set; }
        public IList<SelectListItem> AvailableTrailerTypes { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableVehicleOwnerships { get; set; }
        public IList<SelectListItem> AvailableCurrencies { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleLicenseOwnerships { get; set; }

        #endregion
    }
}
