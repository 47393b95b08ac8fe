/*
 * Search form model for UETDS notification statuses. It filters by name and by a nullable date
 * range shown with the DateNullable editor template, and has no validator or option lists.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSTransportNotificationStatusListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.Name")]
        public string SearchName { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSTransportNotificationStatus.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }
}
