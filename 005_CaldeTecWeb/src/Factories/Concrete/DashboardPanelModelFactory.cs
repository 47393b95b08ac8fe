/*
 * Builds the fixed dropdown option lists for the dashboard panel filter and edit screens, taking
 * the labels from the localization service. The filter lists are three-way choices, and the column
 * list offers a fixed set of widths that is matched against the model's stored value.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.DashboardPanels;

namespace CaldeTec.Web.Factories.Concrete
{
    public class DashboardPanelModelFactory : IDashboardPanelModelFactory
    {
        private readonly ILocalizationService _localizationService;

        public DashboardPanelModelFactory(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        public void PrepareDashboardPanelListModel(DashboardPanelListModel model)
        {
            // Each three-way filter uses "-1" for no filter, "1" for true and "0" for false.
            model.AvailableIsActive = new List<SelectListItem>
            {
                new SelectListItem
                {
                    // The selection is hard-coded and not read from the model, so these lists
                    // always open on "All", even when the request carried a different filter.
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.Common.IsActive"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.Common.IsNotActive"),
                    Value = "0"
                }
            };
            // Follows the same -1/1/0 layout as AvailableIsActive, here for the admin-panel flag.
            model.AvailableIsAdminPanel = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.DashboardModels.IsAdminPanel"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.DashboardModels.IsNotAdminPanel"),
                    Value = "0"
                }
            };
            // Follows the same -1/1/0 layout, here for the user-panel flag.
            model.AvailableIsUserPanel = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.DashboardModels.IsUserPanel"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = false,
                    Text = _localizationService.GetResource("Web.DashboardModels.IsNotUserPanel"),
                    Value = "0"
                }
            };
        }

        /// <summary>
        /// Only Columns is read; every option compares its number to Columns.Value, so at most one
        /// option is selected.
        /// </summary>
        public void PrepareDashboardPanelModel(DashboardPanelModel model)
        {
            // The options offered are 3, 4, 6, 8, 10 and 12. If Columns holds any other number,
            // such as 5, no option is selected, not even "Choose", because that entry is selected
            // only when Columns is null.
            model.AvailableColumns = new List<SelectListItem>
            {
                new SelectListItem
                {
                    // The empty Value binds back as null, so leaving "Choose" selected posts no
                    // column count.
                    Selected = !model.Columns.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 3),
                    Text = "3",
                    Value = "3"
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 4),
                    Text = "4",
                    Value = "4"
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 6),
                    Text = "6",
                    Value = "6"
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 8),
                    Text = "8",
                    Value = "8"
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 10),
                    Text = "10",
                    Value = "10"
                },
                new SelectListItem
                {
                    Selected = (model.Columns.HasValue && model.Columns.Value == 12),
                    Text = "12",
                    Value = "12"
                }
            };
        }
    }
}
