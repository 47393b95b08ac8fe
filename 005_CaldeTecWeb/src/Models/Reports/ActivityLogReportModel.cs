/*
 * Holds one row of a user activity log for display: the user id and name, the activity type name,
 * a free-text comment and the creation time, kept both as a DateTime and as two preformatted
 * strings.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public partial class ActivityLogReportModel : BaseAppEntityModel
    {
        #region Properties

        public int UserId { get; set; }

        [AppResourceDisplayName("Web.Users.ActivityLog.Fields.NameSurname")]
        public string NameSurname { get; set; }

        [AppResourceDisplayName("Web.Users.ActivityLog.Fields.ActivityLogType")]
        public string ActivityLogTypeName { get; set; }

        [AppResourceDisplayName("Web.Users.ActivityLog.Fields.Comment")]
        public string Comment { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Both strings are set by whoever fills the row; nothing here derives them from CreatedOn.
        /// </summary>
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }

        #endregion
    }
}
