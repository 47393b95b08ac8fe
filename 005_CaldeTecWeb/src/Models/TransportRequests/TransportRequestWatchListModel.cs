/*
 * A watch-list entry for transport requests as an MVC view model, validated through
 * FluentValidation by the attribute on the class. It pairs each reference (company, owner company,
 * loading country, city, town, vehicle type, adding user) as an id with a display name under the
 * same resource key. It also carries status and update-date fields, plus select lists for the
 * dropdowns that edit the optional references.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportRequests
{
    /// <summary>
    /// The attribute binds FluentValidation's TransportRequestWatchListValidator to this model, so
    /// its rules run during model binding alongside the display-name attributes.
    /// </summary>
    [Validator(typeof(TransportRequestWatchListValidator))]
    public class TransportRequestWatchListModel : BaseAppEntityModel
    {
        #region Ctor
        /// <summary>
        /// Starts every select list empty rather than null, so a view can enumerate them even when
        /// the controller fills none.
        /// </summary>
        public TransportRequestWatchListModel()
        {
            AvailableTransportRequestOwnerCompanies = new List<SelectListItem>();
            AvailableLoadingCountries = new List<SelectListItem>();
            AvailableLoadingCities = new List<SelectListItem>();
            AvailableLoadingTowns = new List<SelectListItem>();
            AvailableTransportVehicleTypes = new List<SelectListItem>();
        }
        #endregion

        /// <summary>
        /// CompanyId is a non-nullable int, so an unposted value binds as 0 rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.Company")]
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.Company")]
        public string CompanyName { get; set; }

        /// <summary>
        /// From here down to the vehicle type, the ids are nullable, so each of these references
        /// can be left unset, unlike CompanyId and AddedByUserId.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.TransportRequestOwnerCompany")]
        public int? TransportRequestOwnerCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.TransportRequestOwnerCompany")]
        public string TransportRequestOwnerCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingCountry")]
        public int? LoadingCountryId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingCountry")]
        public string LoadingCountryName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingCity")]
        public int? LoadingCityId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingCity")]
        public string LoadingCityName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingTown")]
        public int? LoadingTownId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.LoadingTown")]
        public string LoadingTownName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.TransportVehicleType")]
        public int? TransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.WatchLists.Fields.TransportVehicleType")]
        public string TransportVehicleTypeName { get; set; }

        /// <summary>
        /// AddedByUserId and AddedByUserFullName share one resource key, so both render under the
        /// same label.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Nullable, so an entry that has never been updated can carry no date.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        #region Select List
        /// <summary>
        /// These setters are public, so a caller can replace a list with null after construction
        /// and undo the constructor's guarantee.
        /// </summary>
        public IList<SelectListItem> AvailableTransportRequestOwnerCompanies { get; set; }
        public IList<SelectListItem> AvailableLoadingCountries { get; set; }
        public IList<SelectListItem> AvailableLoadingCities { get; set; }
        public IList<SelectListItem> AvailableLoadingTowns { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        #endregion
    }
}
