/*
 * Holds the filter values and drop-down option lists that the transport destination search form
 * binds to and posts back. The constructor gives every option list an empty instance and sets both
 * tri-state filters to -1. A new model can therefore be rendered before any list is filled, and it
 * starts with no loading or unloading restriction. Each Search property binds by name from the
 * posted form, and its AppResourceDisplayName key supplies the label.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.TransportDestinations
{
    /// <summary>
    /// Search filters of the transport destination list. The two loading/unloading filters are
    /// tri-state drop-downs: -1 all, 1 yes, 0 no.
    /// </summary>
    public partial class TransportDestinationListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Only the option lists and the two tri-state filters get values here. The other search
        /// fields keep their defaults: null for the nullable ids, the strings and SearchRegionIds.
        /// </summary>
        public TransportDestinationListModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
            AvailableTransportDestinationTypes = new List<SelectListItem>();
            AvailableRegions = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableParentTransportDestination = new List<SelectListItem>();
            AvailableTransportDestinationsOfUnloading = new List<SelectListItem>();
            AvailableSearchIsLoadingDestination = new List<SelectListItem>();
            AvailableSearchIsUnloadingDestination = new List<SelectListItem>();
            // The start value is -1 because the int default of 0 is the 'no' option, which would
            // filter to non-loading destinations on a fresh model.
            SearchIsLoadingDestination = -1;
            SearchIsUnloadingDestination = -1;
        }

        #endregion

        #region Filtering

        [AppResourceDisplayName("Web.TransportDestinations.Fields.DestinationName")]
        public string SearchDestinationName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Customer")]
        public int? SearchCustomerId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.TransportDestinationType")]
        public int? SearchTransportDestinationTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Country")]
        public int? SearchCountryId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        public int? SearchTownId { get; set; }

        /// <summary>
        /// This is an array, so several regions can be chosen at once. The constructor leaves it
        /// unassigned, so it can be null as well as empty.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.Region")]
        public int[] SearchRegionIds { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.IsLoadingDestination")]
        public int SearchIsLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.IsUnloadingDestination")]
        public int SearchIsUnloadingDestination { get; set; }

        /// <summary>
        /// This holds one nullable id, not a list, so only one parent destination can be filtered
        /// at a time. Its options come from AvailableParentTransportDestination.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.ParentTransportDestination")]
        public int? SearchParentTransportDestinationIds { get; set; }

        /// <summary>
        /// This is also a single nullable id. Its options come from
        /// AvailableTransportDestinationsOfUnloading.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.UnloadingTransportDestination")]
        public int? SearchUnloadingTransportDestinationIds { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.SearchCustomerLocationCode")]
        public string SearchCustomerLocationCode { get; set; }

        #endregion

        #region Lists

        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
        public IList<SelectListItem> AvailableTransportDestinationTypes { get; set; }
        public IList<SelectListItem> AvailableRegions { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableParentTransportDestination { get; set; }
        public IList<SelectListItem> AvailableTransportDestinationsOfUnloading { get; set; }
        /// <summary>
        /// These are the options for the two tri-state filters. An option is shown as selected only
        /// when its value matches the -1, 1 or 0 stored in the search property.
        /// </summary>
        public IList<SelectListItem> AvailableSearchIsLoadingDestination { get; set; }
        public IList<SelectListItem> AvailableSearchIsUnloadingDestination { get; set; }

        #endregion
    }
}
