/*
 * Holds the user search form: filters for role, email, first and last name, phone, ID number and
 * date range, plus two integer filters for main-contact and truck-driver status. It also carries
 * the option lists those dropdowns draw from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.UserManagement
{
    public class UserListModel : BaseAppModel
    {
        public UserListModel()
        {
            // The two status filters start at -1 rather than null. A dropdown built from the
            // matching Available list therefore preselects the option whose Value is "-1", if
            // there is one.
            this.SearchIsMainContactPerson = -1;
            this.SearchIsTruckDriver = -1;
            this.AvailableUserRoles = new List<SelectListItem>();
            this.AvailableIsMainContactPerson = new List<SelectListItem>();
            this.AvailableIsTruckDriver = new List<SelectListItem>();

        }

        /// <summary>
        /// An array, so a multi-select can post several role ids. It is null until bound or set,
        /// unlike the option lists created in the constructor.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.SearchUserRoles")]
        public int[] SearchUserRoleIds { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchEmail")]
        [AllowHtml]
        public string SearchEmail { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchFirstName")]
        public string SearchFirstName { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchLastName")]
        public string SearchLastName { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchPhone")]
        public string SearchPhone { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchDateFrom")]
        [UIHint("DateNullable")]
        public DateTime? SearchDateFrom { get; set; }
        /// <summary>
        /// Has a template hint but no display name attribute, unlike SearchDateFrom.
        /// </summary>
        [UIHint("DateNullable")]
        public DateTime? SearchDateTo { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchIsMainContactPerson")]
        public int? SearchIsMainContactPerson { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.SearchIsTruckDriver")]
        public int? SearchIsTruckDriver { get; set; }
        [AppResourceDisplayName("Web.Users.Fields.IDNumber")]
        public string SearchIDNumber { get; set; }


        public IList<SelectListItem> AvailableUserRoles { get; set; }
        public IList<SelectListItem> AvailableIsMainContactPerson { get; set; }
        public IList<SelectListItem> AvailableIsTruckDriver { get; set; }
    }
}
