/*
 * Carries the search filters for a bonus list: a name, a validity date range, a creation date
 * range, an optional destination, an optional template file id and a deleted flag. It also holds
 * the option lists for the destination and deleted-status dropdowns. Every filter except
 * SearchIsDeleted is nullable or a string, so each can be left unset on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Payments
{
    public class BonusListModel : BaseAppModel
    {
        public BonusListModel()
        {
            if (AvailableTransportDestinationList == null)
                AvailableTransportDestinationList = new List<SelectListItem>();

            AvailableBonusDeletedStatus = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Bonus.Fields.Search.Name")]
        public string NameForSearch { get; set; }

        /// <summary>
        /// UIHint names the MVC editor and display template to use: "datatime" for this validity
        /// range and "DateNullable" for the creation date range below.
        /// </summary>
        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.StartDate")]
        public DateTime? StartDateForValidity { get; set; }

        [UIHint("datatime")]
        [AppResourceDisplayName("Web.Bonus.Fields.EndDate")]
        public DateTime? EndtDateForValidity { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Bonus.Fields.Search.StartDate")]
        public DateTime? StartDateForCreatedDate { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.Bonus.Fields.Search.EndDate")]
        public DateTime? EndDateForCreatedDate { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.Search.TransportDestination")]
        public int? TransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.Bonus.Fields.TemplateFileId")]
        [UIHint("Document")]
        public int? TemplateFileId { get; set; }

        /// <summary>
        /// A plain bool, so this filter always has a value and is false unless binding sets it.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool SearchIsDeleted { get; set; }

        public List<SelectListItem> AvailableTransportDestinationList { get; set; }

        public IList<SelectListItem> AvailableBonusDeletedStatus { get; set; }
    }
}
