/*
 * Carries the search filters for a load type list: a name text and an optional date range. Each
 * field is labelled through a resource key, and both dates use the DateNullable editor template so
 * either can be left empty and bind to null.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CaldeTec.Web.Models.UETDS
{
    public class UETDSLoadTypeListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.Name")]
        public string SearchName { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.UETDSLoadType.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }
    }
}
