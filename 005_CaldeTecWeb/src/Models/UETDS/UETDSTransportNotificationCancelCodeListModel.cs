/*
 * Carries the search filters for a cancel code list: a name text and an optional date range. The
 * two dates use the DateNullable editor template, so each may be left empty and bind to null, and
 * all three fields take their labels from resource keys.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationCancelCodeListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.Name")]
        public string SearchName { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotificationCancelCode.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }
}
