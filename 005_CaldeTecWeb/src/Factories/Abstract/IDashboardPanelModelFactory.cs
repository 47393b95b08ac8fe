/*
 * Prepares dashboard panel list and single models, each method taking only the model and returning
 * nothing.
 */
using CaldeTec.Web.Models.DashboardPanels;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IDashboardPanelModelFactory
    {
        void PrepareDashboardPanelListModel(DashboardPanelListModel model);
        void PrepareDashboardPanelModel(DashboardPanelModel model);
    }
}
