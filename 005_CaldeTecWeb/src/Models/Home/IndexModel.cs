/*
 * Home page model holding two lists of dashboard panel models, old and new, both created empty so
 * views can enumerate them unconditionally.
 */
using System.Collections.Generic;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.DashboardPanels;
namespace CaldeTec.Web.Models.Home
{
    public partial class IndexModel : BaseAppModel
    {
        public IndexModel()
        {
            OldDashboardPanelModels = new List<DashboardPanelModel>();
            NewDashboardPanelModels = new List<DashboardPanelModel>();
        }
        public IList<DashboardPanelModel> OldDashboardPanelModels { get; set; }
        public IList<DashboardPanelModel> NewDashboardPanelModels { get; set; }

    }
}
