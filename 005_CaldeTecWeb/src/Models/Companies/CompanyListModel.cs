/*
 * Search form for the company list, with an optional category id and a name text filter; the
 * category option list is created empty so a view can enumerate it before options are added.
 */
#region Using Directives
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
#endregion
namespace CaldeTec.Web.Models.Companies
{
    public class CompanyListModel : BaseAppModel
    {
        public CompanyListModel()
        {
            AvailableCompanyCategories = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Companies.List.Fields.SearchCompanyCategoryId")]
        public int? SearchCompanyCategoryId { get; set; }

        [AppResourceDisplayName("Web.Companies.List.Fields.SearchCompanyName")]
        public string SearchCompanyName { get; set; }
        public IList<SelectListItem> AvailableCompanyCategories { get; set; }
    }
}
