/*
 * Describes one destination of a transport request for editing and display, checked by
 * TransportRequestDestinationValidator. It joins descriptive fields of the chosen transport
 * destination (name, waybill series, address, country, city, town) with request-specific values.
 * Those include destination type, the loading and unloading flags and route sequence. It also
 * nests the material lines for this destination as TransportRequestDestinationMaterialModel items.
 * The constructor creates the option lists and the material list empty, so they can be enumerated
 * at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.TransportRequestDestinations
{
    [Validator(typeof(Validators.TransportRequestDestinations.TransportRequestDestinationValidator))]
    public class TransportRequestDestinationModel : BaseAppEntityModel
    {
        public TransportRequestDestinationModel()
        {
            AvailableTransportDestinations = new List<SelectListItem>();
            AvailableTransportRequestDestinationTypes = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            TransportRequestDestinationMaterialsModels = new List<TransportRequestDestinationMaterialModel>();
        }

        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportRequestNumber")]
        public string TransportRequestNumber { get; set; }

        /// <summary>
        /// UIHint("TransportDestination") picks the matching MVC template for this id. The name,
        /// waybill series, address, country, city and town fields that follow describe that
        /// destination, but this class does not look them up.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportDestination")]
        [UIHint("TransportDestination")]
        public int? TransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.WaybillSeries")]
        public string TransportDestinationWaybillSeries { get; set; }
        public string TransportDestinationAddress { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Country")]
        public string TransportDestinationCountryName { get; set; }

        /// <summary>
        /// The city and town ids are non-nullable, so an unset value is 0. Their name properties
        /// carry Editable(false), which MVC metadata treats as read-only.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        public int TransportDestinationCityId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.City")]
        [Editable(false)]
        public string TransportDestinationCityName { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        public int TransportDestinationTownId { get; set; }

        [AppResourceDisplayName("Web.TransportDestinations.Fields.Town")]
        [Editable(false)]
        public string TransportDestinationTownName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportRequestDestinationType")]
        [UIHint("TransportRequestDestinationType")]
        public int? TransportRequestDestinationTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportRequestDestinationType")]
        public string TransportRequestDestinationTypeName { get; set; }

        /// <summary>
        /// These two flags are independent bools here. TransportRequestDestinationTypeModel has
        /// flags with the same names, but this class does not copy them from the chosen type.
        /// </summary>
        public bool IsLoadingDestination { get; set; }
        public bool IsUnloadingDestination { get; set; }

        //added by user
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// Nullable position of this destination in the route, where null means no sequence was
        /// given. No ordering or uniqueness across destinations is enforced in this class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Destinations.Fields.TransportationRouteSequence")]
        public int? TransportationRouteSequence { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        //lists
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableTransportRequestDestinationTypes { get; set; }
        /// <summary>
        /// Material lines of this destination, created empty. Each line is a full
        /// TransportRequestDestinationMaterialModel with its own option lists.
        /// </summary>
        public IList<TransportRequestDestinationMaterialModel> TransportRequestDestinationMaterialsModels { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
    }
}
