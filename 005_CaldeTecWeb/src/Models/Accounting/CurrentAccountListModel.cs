/*
 * Carries the filters for a current account search: a name, a vehicle plate, a status id and a
 * nullable date range, plus the status options for a dropdown. The constructor leaves the status
 * list empty but non-null, so a view can render it before anything is added.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;


namespace CaldeTec.Web.Models.Accounting
{
    public class CurrentAccountListModel : BaseAppModel
    {
        public CurrentAccountListModel()
        {
            if (AvailableCurrentAccountStatusList == null)
            {
                AvailableCurrentAccountStatusList = new List<SelectListItem>();
            }
        }
        [AppResourceDisplayName("Web.CurrentAccount.Fields.Name")]
        public string SearchName { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.SearchField.VehiclePlateNumber")]
        public string VehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Status")]
        public int? SearchStatusId { get; set; }
        /// <summary>
        /// Both ends of the range are nullable and use the DateNullable template, so each may be
        /// left open.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.CurrentAccount.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.CurrentAccount.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }

        public List<SelectListItem> AvailableCurrentAccountStatusList { get; set; }
    }

}
