/*
 * Holds the single name filter used when searching the country list.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Directory
{
    public class CountryListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.Countries.List.SearchName")]
        public string SearchName { get; set; }
    }
}
