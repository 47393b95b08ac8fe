/*
 * Describes one link between a dashboard panel and a user, with both ids, the panel title, the
 * user's full name and company name, and when the link was created, in raw form and two text
 * forms. It has no validator attribute and no constructor, so every value comes from whatever code
 * fills it.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Web;

namespace CaldeTec.Web.Models.DashboardPanels
{
    public class DashboardPanelUserModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.DashboardPanels.Users.Fields.DashboardPanel")]
        public int DashboardPanelId { get; set; }
        [AppResourceDisplayName("Web.DashboardPanels.Users.Fields.DashboardPanel")]
        public string DashboardPanelTitle { get; set; }

        [AppResourceDisplayName("Web.DashboardPanels.Users.Fields.User")]
        public int UserId { get; set; }
        [AppResourceDisplayName("Web.DashboardPanels.Users.Fields.User")]
        public string UserFullName { get; set; }
        [AppResourceDisplayName("Web.DashboardPanels.Users.Fields.UserCompany")]
        public string UserCompanyName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }
    }
}
