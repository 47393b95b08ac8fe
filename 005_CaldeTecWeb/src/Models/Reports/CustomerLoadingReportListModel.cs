/*
 * Carries the search form for the customer loading report: optional country, city, company,
 * loading and unloading destination ids, an optional date range, four flags and five option lists
 * for drop-downs. The Validator attribute ties it to CustomerLoadingReportListValidator for
 * FluentValidation. It only stores values; nothing here sets the flags or fills the lists beyond
 * creating three of them empty.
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
    [Validator(typeof(CustomerLoadingReportListValidator))]
    public partial class CustomerLoadingReportListModel : BaseAppModel
    {
        /// <summary>
        /// Creates the country, city and company lists empty; AvailableTransportDestinations and
        /// AvailableUnloadingDestinations stay null until a caller assigns them, so a view must not
        /// enumerate those two before that.
        /// </summary>
        public CustomerLoadingReportListModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Reports.Customers.Loding.List.Fields.SearchCountryId")]
        public int? SearchCountryId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loding.List.Fields.SearchCityId")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loding.List.Fields.SearchCompanyId")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Fields.SearchDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loding.List.Fields.SearchLoadingDestination")]
        public int? SearchLoadingDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loding.List.Fields.SearchUnloadingDestination")]
        public int? SearchUnloadingDestinationId { get; set; }

        /// <summary>
        /// These four booleans are independent; the model does not enforce that only one of them is
        /// set.
        /// </summary>
        public bool IsSearchingByCity { get; set; }
        public bool IsSearchingByLoading { get; set; }
        public bool IsSearchingByUnloading { get; set; }
        public bool IsSearching { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
