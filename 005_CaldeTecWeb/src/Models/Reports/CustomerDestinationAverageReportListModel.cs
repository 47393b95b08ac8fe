/*
 * Carries the search form of the customer destination-average report: optional loading and
 * unloading destinations, an optional date range, a flag for whether a search ran, and the
 * dropdown options for both destinations. The FluentValidation attribute ties
 * CustomerDestinationAverageReportListValidator to the model, so its rules run when MVC binds the
 * posted form.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Reports;
using CaldeTec.Web.Framework;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Reports
{
    [Validator(typeof(CustomerDestinationAverageReportListValidator))]
    public class CustomerDestinationAverageReportListModel : BaseAppModel
    {
        public CustomerDestinationAverageReportListModel()
        {
            // Both option lists start empty, so the form can render before any destinations are
            // loaded.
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

        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }

        public bool IsSearching { get; set; }

        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }

        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
    }
}
