/*
 * Carries one transport destination both ways: as the edit form's bound values and as a grid row
 * with display names resolved. Id and name properties come in pairs that share one resource key,
 * so the form's drop-down and the grid's text column get the same label. The constructor creates
 * every option list and the parent id list empty, so the view can enumerate them before they are
 * filled. The class-level Validator attribute ties posted values to TransportDestinationValidator
 * through FluentValidation's MVC integration.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportDestinations;

namespace CaldeTec.Web.Models.TransportDestinations
{
    /// <summary>
    /// Form and grid model of a transport destination (loading or unloading point). The ids of the
    /// drop-downs are nullable, so an unchosen entry binds as null and the validator rejects it.
    /// </summary>
    [Validator(typeof(TransportDestinationValidator))]
    public partial class TransportDestinationModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// RegionIds is not created here, so it stays null until it is bound or set.
        /// ParentTransportDestinationIds, in contrast, always starts as an empty list.
        /// </summary>
        public TransportDestinationModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
            AvailableTransportDestinationTypes = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableParentTransportDestinations = new List<SelectListItem>();
            ParentTransportDestinationIds = new List<int>();
        }

        #endregion

        #region Fields

        [AppResourceDisplayName("Web.TransportDestinations.Fields.DestinationName")]
        public string DestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Address")]
        public string Address { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Customer")]
        public int? CustomerId { get; set; }
        /// <summary>
        /// This is the display text paired with CustomerId. Nothing in this class keeps the two in
        /// step, so both must be set together when mapping.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.Customer")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Country")]
        public int? CountryId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        public int? CityId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        public int? TownId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.TransportDestinationType")]
        public int? TransportDestinationTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.TransportDestinationType")]
        public string TransportDestinationTypeName { get; set; }

        /// <summary>
        /// These are two independent flags rather than one value. A destination can be marked as a
        /// loading point, an unloading point, both, or neither.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.IsLoadingDestination")]
        public bool IsLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.IsUnloadingDestination")]
        public bool IsUnloadingDestination { get; set; }

        /// <summary>
        /// This single parent id is kept alongside ParentTransportDestinationIds. They are separate
        /// properties, and nothing here derives one from the other.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.ParentTransportDestination")]
        public int? ParentTransportDestinationId { get; set; }

        /// <summary>
        /// All parents of the destination (a destination may have several); filled by
        /// TransportDestinationModelMappingAction and posted by the form's multi-select.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.ParentTransportDestination")]
        public List<int> ParentTransportDestinationIds { get; set; }
        /// <summary>
        /// This is plain text. Nothing in this class computes it from the parent ids.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.ParentTransportDestination")]
        public string ParentTransportDestinationInfo { get; set; }

        /// <summary>
        /// Regions are held as an array and read together with RegionNames for display. The array
        /// is null when nothing set it, because the constructor leaves it unassigned.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Region")]
        public int[] RegionIds { get; set; }
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Region")]
        public string RegionNames { get; set; }

        /// <summary>
        /// Coordinates are kept as strings, so this model does no numeric parsing or range checking
        /// on them.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Latitude")]
        public string Latitude { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Longitude")]
        public string Longitude { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.CustomerLocationCode")]
        public string CustomerLocationCode { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillSeries")]
        public string WaybillSeries { get; set; }

        /// <summary>
        /// This is a non-nullable int, so it is 0 when it is not set or not posted.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillNumber")]
        public int WaybillNumber { get; set; }

        /// <summary>
        /// This property has no display name attribute, so a label built from metadata falls back
        /// to the property name.
        /// </summary>
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// The added date is non-nullable while RecordUpdateDate is nullable, so a record can have
        /// an added date but no update date.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        #endregion

        #region Lists

        /// <summary>
        /// These are the option lists for the form's drop-downs, not values of the destination
        /// itself.
        /// </summary>
        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
        public IList<SelectListItem> AvailableTransportDestinationTypes { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableParentTransportDestinations { get; set; }

        #endregion
    }
}
