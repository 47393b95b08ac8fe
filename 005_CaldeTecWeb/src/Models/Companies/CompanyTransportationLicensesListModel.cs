/*
 * Search filters for the transportation license list: optional company, license, approval status
 * and company-approved values, two date ranges, option lists and a nested CompanyModel. The
 * constructor gives every list an empty instance and sets SearchIsCompanyApproved to -1 rather
 * than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Companies;

namespace CaldeTec.Web.Models.Companies
{
    [Validator(typeof(CompanyTransportationLicensesListValidator))]
    public class CompanyTransportationLicensesListModel : BaseAppModel
    {
        public CompanyTransportationLicensesListModel()
        {
            // A new model therefore carries -1, not null, in this filter until binding sets a
            // request value.
            SearchIsCompanyApproved = -1;
            AvailableCompanies = new List<SelectListItem>();
            AvailableTransportationLicenses = new List<SelectListItem>();
            AvailableApprovalStatus = new List<SelectListItem>();
            AvailableCompanyApproved = new List<SelectListItem>();
            CompanyModel = new CompanyModel();
        }

        /// <summary>
        /// Nullable Ids let an unselected drop-down bind as null, leaving that filter unset.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchCompanyId")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchTransportationLicenseId")]
        public int? SearchTransportationLicenseId { get; set; }

        /// <summary>
        /// Each date range is a From/To pair of nullable dates; only From carries a label, and
        /// either end may be left empty.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchUploadedDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchUploadedDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchUploadedDateTo { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchApprovalStatusId")]
        public int? SearchApprovalStatusId { get; set; }
         
        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchApprovedDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchApprovedDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchApprovedDateTo { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicenses.List.SearchIsCompanyApproved")]
        public int? SearchIsCompanyApproved { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableTransportationLicenses { get; set; }
        public IList<SelectListItem> AvailableApprovalStatus { get; set; }
        public IList<SelectListItem> AvailableCompanyApproved { get; set; }
        
        /// <summary>
        /// Created in the constructor so views can read its fields without a null check.
        /// </summary>
        public CompanyModel CompanyModel { get; set; }
         
    }
}
