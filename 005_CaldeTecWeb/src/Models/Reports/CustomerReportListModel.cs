/*
 * Carries the customer report search form: an optional date range, an optional company id and the
 * company drop-down items, validated by CustomerReportListValidator through the FluentValidation
 * Validator attribute.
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
    [Validator(typeof(CustomerReportListValidator))]
    public partial class CustomerReportListModel : BaseAppModel
    {
        /// <summary>
        /// Starts AvailableCompanies empty so a view can loop over it without a null check.
        /// </summary>
        public CustomerReportListModel()
        {
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Reports.Common.Fields.SearchDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Fields.SearchCompany")]
        public int? SearchCompanyId { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
