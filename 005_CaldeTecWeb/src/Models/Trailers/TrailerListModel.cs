/*
 * Holds the trailer list's search filters and the select lists their drop-downs are built from.
 * The plate number is free text, and the other five filters are nullable ids, one per list.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Trailers
{
    /// <summary>
    /// Search filters of the trailer list. An empty drop-down value binds as null, meaning no
    /// filter.
    /// </summary>
    public partial class TrailerListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// All five lists start empty rather than null, so the view can render its drop-downs
        /// before they are filled.
        /// </summary>
        public TrailerListModel()
        {
            AvailableOwnerCompanies = new List<SelectListItem>();
            AvailableBrands = new List<SelectListItem>();
            AvailableTrailerTypes = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableVehicleOwnerships = new List<SelectListItem>();
        }

        #endregion

        #region Filtering

        /// <summary>
        /// MVC's default binder turns an empty text box into null, the same as an empty drop-down.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.PlateNumber")]
        public string SearchPlateNumber { get; set; }

        /// <summary>
        /// Each search id takes its choices from the select list of the same subject further down.
        /// </summary>
        [AppResourceDisplayName("Web.Trailers.Fields.OwnerCompany")]
        public int? SearchOwnerCompanyId { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.Brand")]
        public int? SearchBrandId { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TrailerType")]
        public int? SearchTrailerTypeId { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.Trailers.Fields.VehicleOwnership")]
        public int? SearchVehicleOwnershipId { get; set; }

        #endregion

        #region Lists

        public IList<SelectListItem> AvailableOwnerCompanies { get; set; }
        public IList<SelectListItem> AvailableBrands { get; set; }
        public IList<SelectListItem> AvailableTrailerTypes { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableVehicleOwnerships { get; set; }

        #endregion
    }
}
