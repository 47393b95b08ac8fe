/*
 * Holds the region search filters, a name plus optional country, city and town ids, and the
 * dropdown options for the three location filters. The constructor fills each option list with an
 * empty list, so the view can render the dropdowns before any options are added. The id filters
 * are nullable, so an empty selection binds to null.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Regions
{
    /// <summary>
    /// Represents Region list model
    /// </summary>
    public class RegionListModel : BaseAppModel
    {
        #region Constructor

        /// <summary>
        /// Instantiate default Region list model
        /// </summary>
        public RegionListModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public string SearchName { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Country")]
        public int? SearchCountryId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.City")]
        public int? SearchCityId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Town")]
        public int? SearchTownId { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }

        #endregion
    }
}
