/*
 * Search form for finding companies by category, country, city, town and name; the four option
 * lists start empty and IsFiltering starts false.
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
    public class CompanyFinderListModel : BaseAppModel
    {
        public CompanyFinderListModel()
        {
            AvailableCompanyCategories = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
            // IsFiltering is false on every new instance; only a later assignment or a posted
            // value makes it true.
            IsFiltering = false;
        }

        /// <summary>
        /// Every filter id is nullable, so a dropdown left unselected binds to null rather than 0.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.CompanyCategory")]
        public int? SearchCompanyCategoryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Country")]
        public int? SearchCountryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.City")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Town")]
        public int? SearchTownId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyName")]
        public string SearchCompanyName { get; set; }

        /// <summary>
        /// Has no label attribute, unlike the search fields above it.
        /// </summary>
        public bool IsFiltering { get; set; }

        public IList<SelectListItem> AvailableCompanyCategories { get; set; }
        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
    }
}
