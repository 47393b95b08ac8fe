/*
 * Holds the two models of the paid road screens. One is a filter model whose search fields and two
 * destination lists drive the road list. The other is a form and grid model for one road, checked
 * by TransportDestinationPaidRoadModelValidator. The filter uses nullable ids and strings, so
 * unset criteria bind as null, while the form model's destination ids and amount are plain values
 * that read 0 until set.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.TransportDestinations;

namespace CaldeTec.Web.Models.TransportDestinationPaidRoads
{
    /// <summary>
    /// Search filters of the paid (toll) road list. A destination value of 0 is the "choose"
    /// entry of the drop-downs.
    /// </summary>
    public partial class TransportDestinationPaidRoadListModel : BaseAppModel
    {
        #region Ctor

        /// <summary>
        /// Both lists start empty rather than null, so the view can render its drop-downs before
        /// they are filled.
        /// </summary>
        public TransportDestinationPaidRoadListModel()
        {
            AvailableFromTransportDestinations = new List<SelectListItem>();
            AvailableToTransportDestinastions = new List<SelectListItem>();
        }

        #endregion

        #region Filtering

        /// <summary>
        /// Nullable, yet the choose entry posts 0, so these filters hold 0, not null, when nothing
        /// is picked.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.FromTransportDestination")]
        public int? SearchFromTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.ToTransportDestination")]
        public int? SearchToTransportDestinationId { get; set; }

        /// <summary>
        /// Labelled with the from-station resource key, so on screen this filter reads as the
        /// starting station name.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.FromPaidRoadStationName")]
        public string SearchFromTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.ToPaidRoadStationName")]
        public string SearchToPaidRoadStationName { get; set; }

        /// <summary>
        /// These two flags are not nullable, so the filter always carries true or false for them
        /// and cannot leave them unset.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.IsSameRoadUsedForReturn")]
        public bool IsSameRoadUsedForReturn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        #endregion

        #region Lists

        public IList<SelectListItem> AvailableFromTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableToTransportDestinastions { get; set; }

        #endregion
    }

    /// <summary>
    /// Form and grid model of a paid road between a loading destination and an unloading one.
    /// </summary>
    [Validator(typeof(TransportDestinationPaidRoadModelValidator))]
    public partial class TransportDestinationPaidRoadModel : BaseAppEntityModel
    {
        #region Ctor

        /// <summary>
        /// Both lists start empty rather than null; the form picks its two destinations from them.
        /// </summary>
        public TransportDestinationPaidRoadModel()
        {
            AvailableTransportDestinationsForLoadingDestinations = new List<SelectListItem>();
            AvailableTransportDestinationsForStores = new List<SelectListItem>();
        }

        #endregion

        #region Fields

        /// <summary>
        /// Not nullable, so a 0 choose entry binds as 0, not null; the same holds for
        /// ToTransportDestinationId.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.FromTransportDestination")]
        public int FromTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.FromTransportDestination")]
        public string FromTransportDestinationName { get; set; }

        /// <summary>
        /// Station names are free text kept beside the chosen destinations.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.FromPaidRoadStationName")]
        public string FromPaidRoadStationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.ToTransportDestination")]
        public int ToTransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.ToTransportDestination")]
        public string ToTransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.ToPaidRoadStationName")]
        public string ToPaidRoadStationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.PaidAmount")]
        public decimal PaidAmount { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationPaidRoads.Fields.IsSameRoadUsedForReturn")]
        public bool IsSameRoadUsedForReturn { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// CreatedOn reads DateTime.MinValue until set, while UpdatedOn is null until set.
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

        public IList<SelectListItem> AvailableTransportDestinationsForLoadingDestinations { get; set; }
        public IList<SelectListItem> AvailableTransportDestinationsForStores { get; set; }

        #endregion
    }
}
