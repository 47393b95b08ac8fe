/*
 * Holds the search filters for a list of dashboard panels: a free-text title, three integer flags
 * for active, admin and user panels, and the option lists that feed their dropdowns. The
 * constructor sets the flag defaults and creates two of the option lists, so a view can add items
 * to them without a null check.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.DashboardPanels
{
    public class DashboardPanelListModel : BaseAppModel
    {
        public DashboardPanelListModel()
        {
            // The integer flags start at -1, a value apart from the int default of 0, before any
            // binding or search takes place.
            SearchIsActive = -1;
            SearchIsAdminPanel = -1;
            SearchIsUserPanel = -1;

            AvailableIsAdminPanel = new List<SelectListItem>();
            AvailableIsUserPanel = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.PanelTitle")]
        public string SearchPanelTitle { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public int SearchIsActive { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsAdminPanel")]
        public int SearchIsAdminPanel { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsUserPanel")]
        public int SearchIsUserPanel { get; set; }

        public IList<SelectListItem> AvailableIsActive { get; set; }
        public IList<SelectListItem> AvailableIsAdminPanel { get; set; }
        public IList<SelectListItem> AvailableIsUserPanel { get; set; }
    }
}
