/*
 * Holds the search form for finding return loads: an optional vehicle, an availability date range
 * and a country, city and town filter. Each filter is nullable, so an unselected field binds as
 * null. It also holds the option lists that fill the dropdowns. The model is checked by
 * FindReturnLoadListValidator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(FindReturnLoadListValidator))]
    public partial class FindReturnLoadListModel : BaseAppModel
    {

        /// <summary>
        /// Creates all four option lists empty, so a view can enumerate them before a controller
        /// fills them.
        /// </summary>
        public FindReturnLoadListModel()
        {
            AvailableTransportOrderVehicles = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.TransportOrderVehicle")]
        public int? SearchTransportOrderVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportVehicleReturnLoadPlan.Fields.AvailabilityDateTime")]
        [UIHint("DateNullable")]
        public DateTime? SearchAvailabilityDateTimeFrom { get; set; }
        /// <summary>
        /// Upper end of the availability range. It has no display-name attribute of its own and
        /// uses the same DateNullable editor template as the lower end.
        /// </summary>
        [UIHint("DateNullable")]
        public DateTime? SearchAvailabilityDateTimeTo { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.CountryId")]
        public int? SearchCountryId { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.CityId")]
        public int? SearchCityId { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.TownId")]
        public int? SearchTownId { get; set; }

        public IList<SelectListItem> AvailableTransportOrderVehicles { get; set; }
        public IList<SelectListItem> AvailableCountries { get; set; }

        public IList<SelectListItem> AvailableCities { get; set; }

        public IList<SelectListItem> AvailableTowns { get; set; }
    }
}
