/*
 * Edit model for a company category: its name, icon class, four role flags and active state, plus
 * the user roles and transportation licenses tied to it. Selections post as id arrays, while the
 * matching strings hold text for display. The constructor creates both option lists.
 */
#region Using Directives
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Companies;
using CaldeTec.Web.Framework;
using System.Web.Mvc;
#endregion
namespace CaldeTec.Web.Models.Companies
{
    [Validator(typeof(CompanyCategoryValidator))]
    public class CompanyCategoryModel : BaseAppEntityModel
    {
        public CompanyCategoryModel()
        {
            AvailableUserRoles = new List<SelectListItem>();
            AvailableTransportationLicenses = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.CategoryName")]
        public string CategoryName { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.CategoryIconClass")]
        public string CategoryIconClass { get; set; }

        /// <summary>
        /// The four flags are independent bools, so any combination binds, including none.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.IsTruckDriver")]
        public bool IsTruckDriver { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.IsBroker")]
        public bool IsBroker { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.IsLogisticsCarrier")]
        public bool IsLogisticsCarrier { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.IsShipper")]
        public bool IsShipper { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// An int array, so a multi-select can post several ids; unlike the option lists it is not
        /// created in the constructor, so it stays null until bound or set.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.UserRoles")]
        public int[] UserRoleIds { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.UserRoles")]
        public string UserRoleNames { get; set; }

        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.TransportationLicenses")]
        public int[] TransportationLicenseIds { get; set; }

        /// <summary>
        /// Display text for the licenses; it shares its label with TransportationLicenseIds.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.CompanyCatories.Fields.TransportationLicenses")]
        public string TransportationLicenseInfos { get; set; }

        public IList<SelectListItem> AvailableUserRoles { get; set; }
        public IList<SelectListItem> AvailableTransportationLicenses { get; set; }
    }
}
