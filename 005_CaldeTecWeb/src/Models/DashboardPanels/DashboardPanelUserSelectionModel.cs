/*
 * Represents one dashboard panel as a choice a user can tick, with its id, title, description and
 * whether it is selected.
 */
using System.Web;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.DashboardPanels
{
    public class DashboardPanelUserSelectionModel : BaseAppModel
    {
        public int DashboardPanelId { get; set; }
        public string DashboardPanelTitle { get; set;}
        public string DashboardPanelDescription { get; set;}
        public bool IsSelected { get; set; }
    }
}
