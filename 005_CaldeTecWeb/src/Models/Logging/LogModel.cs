/*
 * Models for the system log. LogListModel carries the search filters (creation date range, message
 * text, log level id) together with the level options. LogModel holds one log entry for display,
 * keeping raw values next to ready-made strings: a level hint, a title form of the short message
 * and two formatted creation times. Whoever builds a LogModel must fill those strings.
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
    public partial class LogListModel : BaseAppModel
    {
        public LogListModel()
        {
            AvailableLogLevels = new List<SelectListItem>();
        }
        /// <summary>
        /// Only CreatedOnFrom carries the DateRange label, so the two nullable dates appear under
        /// one range label. DateNullable selects the editor template of that name.
        /// </summary>
        [AppResourceDisplayName("Web.System.Log.Fields.DateRange")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// AllowHtml lets search text containing markup pass request validation on binding.
        /// </summary>
        [AppResourceDisplayName("Web.System.Log.Fields.Message")]
        [AllowHtml]
        public string Message { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.LogLevel")]
        public int LogLevelId { get; set; }


        public IList<SelectListItem> AvailableLogLevels { get; set; }
    }

    public partial class LogModel : BaseAppEntityModel
    {
        public string LogLevelHint { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.LogLevel")]
        public string LogLevel { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.ShortMessage")]
        [AllowHtml]
        public string ShortMessage { get; set; }
        public string ShortMessageForTitle { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.FullMessage")]
        [AllowHtml]
        public string FullMessage { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.IpAddress")]
        [AllowHtml]
        public string IpAddress { get; set; }

        /// <summary>
        /// UserId is nullable, so an entry can exist with no user attached.
        /// </summary>
        [AppResourceDisplayName("Web.System.Log.Fields.User")]
        public int? UserId { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.User")]
        public string UserFullname { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.PageUrl")]
        [AllowHtml]
        public string PageUrl { get; set; }

        [AppResourceDisplayName("Web.System.Log.Fields.ReferrerUrl")]
        [AllowHtml]
        public string ReferrerUrl { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }
    }
}
