/*
 * Search form model for listing freight prices, with filters for vehicle type, destination, a
 * price range and a date range. Every filter is nullable, so a blank form field binds to null. Two
 * option lists feed the vehicle type and destination drop-downs. Unlike the entity models, it has
 * no validator attribute.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportVehicles
{
    public class FreightPriceListModel : BaseAppModel
    {
        /// <summary>
        /// Starts both option lists empty so the view can render them before any items are added.
        /// </summary>
        public FreightPriceListModel()
        {
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        /// <summary>
        /// The min/max price and start/end date pairs form ranges. Nothing here checks that the
        /// lower bound is below the upper.
        /// </summary>
        [AppResourceDisplayName("Web.FreightPrice.Fields.MinPrice")]
        public decimal? SearchMinPrice { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.MaxPrice")]
        public decimal? SearchMaxPrice { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.StartDate")]
        public DateTime? SearchStartDate { get; set; }

        [AppResourceDisplayName("Web.FreightPrice.Fields.EndDate")]
        public DateTime? SearchEndDate { get; set; }

        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
    }
}
