/*
 * Carries the search form for the customer destination report: optional loading and unloading
 * destination ids, an optional date range, a searching flag and the two option lists behind the
 * form's drop-downs. The Validator attribute binds CustomerDestinationReportListValidator to this
 * model, so FluentValidation checks bound values through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Reports;

namespace CaldeTec.Web.Models.Reports
{
    [Validator(typeof(CustomerDestinationReportListValidator))]
    public partial class CustomerDestinationReportListModel : BaseAppModel
    {
        /// <summary>
        /// Creates both option lists empty so a view can enumerate them even when the caller adds
        /// no items.
        /// </summary>
        public CustomerDestinationReportListModel()
        {
            AvailableLoadingDestinations = new List<SelectListItem>();
            AvailableUnloadingDestinations = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.List.Fields.SearchLoadingDestinationId")]
        public int? SearchLoadingDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.List.Fields.SearchUnloadingDestinationId")]
        public int? SearchUnloadingDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Fields.SearchDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }

        /// <summary>
        /// Has no display-name key of its own; it is the upper end of the range that
        /// SearchDateFrom's label heads.
        /// </summary>
        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }

        public bool IsSearching { get; set; }

        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }
        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
    }
}
