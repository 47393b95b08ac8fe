/*
 * Carries the filter inputs for an activity-log search: an optional user, an optional date range
 * and the user choices for the filter dropdown.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Reports
{
    public class ActivityLogReportListModel : BaseAppEntityModel
    {
        public ActivityLogReportListModel()
        {
            // The list starts empty, so a view can enumerate it before any options are added.
            AvailableUsers = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Users.ActivityLog.Fields.SearchUserId")]
        public int? SearchUserId { get; set; }


        [AppResourceDisplayName("Web.Users.ActivityLog.Fields.SearchDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]        
        public DateTime? SearchDateTo { get; set; }

        public IList<SelectListItem> AvailableUsers { get; set; }
    }
}
