/*
 * Carries the general report search form: optional company category and company ids, an optional
 * date range and the drop-down items for categories and companies, checked by ReportListValidator
 * through the FluentValidation Validator attribute.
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
    [Validator(typeof(ReportListValidator))]
    public partial class ReportListModel : BaseAppModel
    {
        /// <summary>
        /// Both option lists start empty so a view can render its drop-downs even before any item
        /// is added.
        /// </summary>
        public ReportListModel()
        {
            AvailableCompanyCategories = new List<SelectListItem>();
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Reports.List.Fields.SearchCompanyCategoryId")]
        public int? SearchCompanyCategoryId { get; set; }

        [AppResourceDisplayName("Web.Reports.List.Fields.SearchCompanyId")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.List.Fields.SearchDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }

        public IList<SelectListItem> AvailableCompanyCategories { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
