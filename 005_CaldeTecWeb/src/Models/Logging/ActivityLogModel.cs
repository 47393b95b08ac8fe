/*
 * Models for the activity log. One is a row model with the log type name, customer id and email,
 * comment and creation time. The other is a search model with a date range, a type id and the
 * options for the type dropdown.
 */
using FluentValidation.Attributes;
using System;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Logging
{
    public partial class ActivityLogModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Admin.Configuration.ActivityLog.ActivityLog.Fields.ActivityLogType")]
        public string ActivityLogTypeName { get; set; }
        [AppResourceDisplayName("Admin.Configuration.ActivityLog.ActivityLog.Fields.Customer")]
        public int CustomerId { get; set; }
        [AppResourceDisplayName("Admin.Configuration.ActivityLog.ActivityLog.Fields.Customer")]
        public string CustomerEmail { get; set; }
        [AppResourceDisplayName("Admin.Configuration.ActivityLog.ActivityLog.Fields.Comment")]
        public string Comment { get; set; }
        [AppResourceDisplayName("Admin.Configuration.ActivityLog.ActivityLog.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

    }
    public partial class ActivityLogSearchModel : BaseAppModel
    {
        /// <summary>
        /// Creates the type option list empty so the search view can enumerate it before options
        /// are added.
        /// </summary>
        public ActivityLogSearchModel()
        {
            ActivityLogType = new List<SelectListItem>();
        }

        /// <summary>
        /// The DateNullable UIHint picks the editor template of that name for both range ends,
        /// which stay null when left blank.
        /// </summary>
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }
        public int ActivityLogTypeId { get; set; }

        public IList<SelectListItem> ActivityLogType { get; set; }
    }

}
