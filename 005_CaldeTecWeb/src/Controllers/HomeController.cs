/*
 * Builds the dashboard start page for the signed-in user. It reads the user's panel selections and
 * reduces them to a distinct set of panel ids. It then loads those panels, keeps only the active
 * ones, and maps each to a DashboardPanelModel. Each model goes into the new or the old list of
 * IndexModel, chosen by the panel's IsNew flag. Both injected services are only read from here,
 * and nothing is written.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Services.Dashboard;
using CaldeTec.Web.Models.DashboardPanels;
using CaldeTec.Web.Models.Home;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Start page ("HomePage" route): the dashboard with the panels the signed-in user selected.
    /// </summary>
    public class HomeController : BaseSystemController
    {
        #region Fields

        private readonly IDashboardPanelService _dashboardPanelService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        public HomeController(IDashboardPanelService dashboardPanelService,
            IWorkContext workContext)
        {
            _dashboardPanelService = dashboardPanelService;
            _workContext = workContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the user's selected, active dashboard panels, split into the new-style and the
        /// old-style panels.
        /// </summary>
        public ActionResult Index()
        {
            var model = new IndexModel();

            // Distinct collapses repeated selection rows, so a panel linked twice to the user is
            // loaded and shown once: rows for ids 4, 4 and 9 become ids 4 and 9.
            var selectedPanelIds = _dashboardPanelService.GetAllDashboardPanelUsers(userId: _workContext.CurrentUser.Id)
                .Select(x => x.DashboardPanelId)
                .Distinct()
                .ToArray();

            // With no selections the second lookup is skipped, and the view gets the model with
            // the lists IndexModel starts with.
            if (selectedPanelIds.Length > 0)
            {
                var panels = _dashboardPanelService.GetDashboardPanelsByIds(selectedPanelIds)
                    .Where(x => x.IsActive)
                    .ToList();

                foreach (var panel in panels)
                {
                    var panelModel = panel.ToModel<DashboardPanel, DashboardPanelModel>();
                    if (panel.IsNew)
                        model.NewDashboardPanelModels.Add(panelModel);
                    else
                        model.OldDashboardPanelModels.Add(panelModel);
                }
            }

            return View(model);
        }

        #endregion
    }
}
