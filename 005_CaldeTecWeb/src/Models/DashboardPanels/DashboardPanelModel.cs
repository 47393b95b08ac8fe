/*
 * Carries one dashboard panel between the edit views and the server: its title, description, view
 * path, column count, background class, audience flags, and audit data on who created and last
 * changed it and when. Posted input is checked by the validator named in the class attribute. The
 * constructor creates the column option list so it can be filled before rendering.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.DashboardPanels;

namespace CaldeTec.Web.Models.DashboardPanels
{
    /// <summary>
    /// FluentValidation's attribute links this model to DashboardPanelValidator, which runs when
    /// MVC validates the bound model.
    /// </summary>
    [Validator(typeof(DashboardPanelValidator))]
    public class DashboardPanelModel : BaseAppEntityModel
    {
        public DashboardPanelModel()
        {
            // Starts empty rather than null, so code can add column options to a new model
            // straight away.
            AvailableColumns = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.PanelTitle")]
        public string PanelTitle { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.Description")]
        public string Description { get; set; }

        /// <summary>
        /// AllowHtml lets MVC request validation accept markup in this value when the form posts.
        /// </summary>
        [AppResourceDisplayName("Web.DashboardPanels.Fields.ViewFullPath")]
        [AllowHtml]
        public string ViewFullPath { get; set; }

        /// <summary>
        /// Nullable, so a missing column count binds as null rather than 0.
        /// </summary>
        [AppResourceDisplayName("Web.DashboardPanels.Fields.Columns")]
        public int? Columns { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.BgClass")]
        public string BgClass { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsAdminPanel")]
        public bool IsAdminPanel { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsUserPanel")]
        public bool IsUserPanel { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Text forms of CreatedOn kept beside the raw DateTime; the same pattern repeats for
        /// UpdatedOn.
        /// </summary>
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// The id and the full name share one resource key, so both show the same label.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        public string UpdatedOnFormatted { get; set; }
        public string UpdatedOnRelativeFormat { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsNew")]
        public bool IsNew { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsForBroker")]
        public bool IsForBroker { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsForLogisticsCarrier")]
        public bool IsForLogisticsCarrier { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Fields.IsForShipper")]
        public bool IsForShipper { get; set; }

        public IList<SelectListItem> AvailableColumns { get; set; }
    }
}
