/*
 * Carries the filter inputs for a customer list search: a name, an email, and a country, city and
 * town location, with an option list for each location dropdown.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Customers
{
    public class CustomerListModel : BaseAppModel
    {
        /// <summary>
        /// The three location option lists start empty, so the view can render them before any
        /// entries are loaded.
        /// </summary>
        public CustomerListModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Customers.Fields.CustomerName")]
        public string SearchCustomerName { get; set; }

        //Location

        [AppResourceDisplayName("Web.Customers.Fields.Country")]
        public int? SearchCountryId { get; set; }

        /// <summary>
        /// Nullable ids let an unselected dropdown bind as null instead of producing a binding
        /// error.
        /// </summary>
        [AppResourceDisplayName("Web.Customers.Fields.City")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Town")]
        public int? SearchTownId { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Email")]
        public string SearchEmail { get; set; }

        //Location

        public IList<SelectListItem> AvailableCountries { get; set; }

        public IList<SelectListItem> AvailableCities { get; set; }

        public IList<SelectListItem> AvailableTowns { get; set; }
    }
}
