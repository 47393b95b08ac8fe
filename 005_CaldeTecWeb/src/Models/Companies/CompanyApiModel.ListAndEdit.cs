/*
 * Carries company API connection data between controllers and views: CompanyApiListModel holds the
 * search filters of a list page, and CompanyApiModel holds one record's connection settings,
 * display names and audit fields. Each id that a form selects is paired with a name string for
 * read-only display. Both classes create an empty AvailableCompanies list, so a view can enumerate
 * it before any options are added.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Companies;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
#endregion
namespace CaldeTec.Web.Models.Companies
{
    /// <summary>
    /// Search form for the list page; both filters are nullable or strings, so an empty form binds
    /// to null values rather than 0.
    /// </summary>
    public class CompanyApiListModel : BaseAppModel
    {
        public CompanyApiListModel()
        {
            AvailableCompanies = new List<SelectListItem>();
        }
        
        [AppResourceDisplayName("Web.CompanyApi.Fields.Company")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiName")]
        public string SearchApiName { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }

    /// <summary>
    /// FluentValidation's attribute links this model to CompanyApiModelValidator, so its rules run
    /// when the model is validated.
    /// </summary>
    [Validator(typeof(CompanyApiModelValidator))]
    public class CompanyApiModel : BaseAppEntityModel
    {
        public CompanyApiModel()
        {
            AvailableCompanies = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.CompanyApi.Fields.Company")]
        public int? CompanyId { get; set; }

        /// <summary>
        /// Shares the Company label with CompanyId; the id is what the form posts, and the name is
        /// for display.
        /// </summary>
        [AppResourceDisplayName("Web.CompanyApi.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiName")]
        public string ApiName { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiCustomerCode")]
        public string ApiCustomerCode { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiUserId")]
        public string ApiUserId { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiPassword")]
        public string ApiPassword { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiBranchCode")]
        public string ApiBranchCode { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiKey")]
        public string ApiKey { get; set; }

        [AppResourceDisplayName("Web.CompanyApi.Fields.ApiUrl")]
        public string ApiUrl { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// Nullable like UpdatedOn, unlike CreatedByUserId and CreatedOn, so a record with no
        /// update yet can leave both empty.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
    }
}
