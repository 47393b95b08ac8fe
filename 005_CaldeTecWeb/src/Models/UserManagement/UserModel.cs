/*
 * Carries a user's data to and from views and is checked by UserValidator through the
 * FluentValidation attribute on binding. It joins account data, company and location choices held
 * as id/name pairs, dates with preformatted and relative-time strings, and role, destination and
 * warehouse assignments held as id arrays with name strings. A nested DriverUserModel holds the
 * truck-driver data. The constructor fills every option list and the driver model so views can
 * render dropdowns without null checks, but it leaves the id arrays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.UserManagement;

namespace CaldeTec.Web.Models.UserManagement
{
    [Validator(typeof(UserValidator))]
    public class UserModel : BaseAppEntityModel
    {

        /// <summary>
        /// Building a UserModel also builds a DriverUserModel and that model's gender list, so even
        /// a user who is not a driver carries an empty driver section.
        /// </summary>
        public UserModel()
        {
            //************T1 DRIVERS SECTION************
            DriverUserModel = new DriverUserModel();
            //******************************************
            this.AvailableCountries = new List<SelectListItem>();
            this.AvailableCities = new List<SelectListItem>();
            this.AvailableTowns = new List<SelectListItem>();
            this.AvailableUserStatuses = new List<SelectListItem>();
            this.AvailableUserRoles = new List<SelectListItem>();
            this.AvailableCompanyUserRoleModels = new List<UserRoleModel>();
            this.AvailableDestinations = new List<SelectListItem>();
            this.AvailableWareHouses = new List<SelectListItem>();
            this.AvailableCompanies = new List<SelectListItem>();
        }

        public Guid UserGuid { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Company")]
        public int? CompanyId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Email")]
        [AllowHtml]
        public string Email { get; set; }

        /// <summary>
        /// AllowHtml lets the posted password contain characters such as &lt; and &amp; without MVC
        /// request validation rejecting the request.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Password")]
        [AllowHtml]
        public string Password { get; set; }

        /// <summary>
        /// A separate flag kept beside Password; nothing in this class sets it when Password
        /// changes.
        /// </summary>
        public bool IsPasswordChanged { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.BeforeAfterTransportOrderCreateTime")]
        public int BeforeAfterTransportOrderCreateTime { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.IsSystemAccount")]
        public bool IsSystemAccount { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.SystemName")]
        public string SystemName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastIpAddress")]
        public string LastIpAddress { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.UserAddedDate")]
        public DateTime UserAddedDate { get; set; }

        /// <summary>
        /// Each date here has two companion strings, one formatted and one relative. This class
        /// does not compute them, so whatever fills a date must fill its strings too, or views that
        /// show them get null.
        /// </summary>
        public string UserAddedDateFormatted { get; set; }
        public string UserAddedDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        public string RecordUpdateDateFormatted { get; set; }
        public string RecordUpdateDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastLoginDate")]
        public DateTime? LastLoginDate { get; set; }

        public string LastLoginDateFormatted { get; set; }
        public string LastLoginDateRelativeFormat { get; set; }

        /// <summary>
        /// Not nullable, like UserAddedDate, so an unset value is DateTime.MinValue; LastLoginDate
        /// and RecordUpdateDate can be null instead.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.LastActivityDate")]
        public DateTime LastActivityDate { get; set; }

        public string LastActivityDateFormatted { get; set; }
        public string LastActivityDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.ProfilePicture")]
        [UIHint("Picture")]
        public int? ProfilePictureId { get; set; }
        /// <summary>
        /// A URL string kept beside ProfilePictureId; the Picture template hint applies only to the
        /// id.
        /// </summary>
        public string ProfilePictureUrl { get; set; }

        /// <summary>
        /// Country, city and town each come as an id for the dropdown and a name for display. The
        /// ids are nullable, so an empty selection binds to null.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Country")]
        public int? CountryId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Town")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.AddedByUser")]
        public int? AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.AddedByUser")]
        public string AddedByUserName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.IsMainContactPerson")]
        public bool IsMainContactPerson { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.IsTruckDriver")]
        public bool IsTruckDriver { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.IDNumber")]
        public string IDNumber { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.FirstName")]
        public string FirstName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastName")]
        public string LastName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.FullName")]
        public string FullName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.MobilePhone")]
        public string MobilePhone { get; set; }

        /// <summary>
        /// Formatted companion of MobilePhone; it is not derived here.
        /// </summary>
        public string FormattedMobilePhone { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Phone2")]
        public string Phone2 { get; set; }
         
        [AppResourceDisplayName("Web.Users.Fields.Address1")]
        [AllowHtml]
        public string Address1 { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Address2")]
        [AllowHtml]
        public string Address2 { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.DistrictName")]
        public string DistrictName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastVisitedPage")]
        public string LastVisitedPage { get; set; }

        /// <summary>
        /// Labelled with a company resource key but held on the user model; defaults to 0.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.CurrentCredits")]
        public int UserCompanyCurrentCredits { get; set; }


        /// <summary>
        /// Each list is created empty in the constructor. SelectListItem values are strings, so
        /// CityId 34, for example, selects the item whose Value is "34".
        /// </summary>
        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
        public IList<SelectListItem> AvailableUserStatuses { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }

        /// <summary>
        /// UserRoleNames is only a display string; SelectedUserRoleIds carries the chosen roles.
        /// AvailableUserRoles is typed as List, not IList like the lists above.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.UserRoleNames")]
        public string UserRoleNames { get; set; }
        public List<SelectListItem> AvailableUserRoles { get; set; }

        /// <summary>
        /// Null until bound or set, so code that reads it must handle null as well as an empty
        /// array.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.UserRoles")]
        public int[] SelectedUserRoleIds { get; set; }


        /// <summary>
        /// Destinations and warehouses follow the same pattern as roles: an option list, an id
        /// array posted by a multi-select, and a names string for display that shares the array's
        /// label.
        /// </summary>
        public List<SelectListItem> AvailableDestinations { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.SelectedTransportDestinations")]
        public int[] AuthorizedTransportDestinationIds { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.SelectedTransportDestinations")]
        public string AuthorizedTransportDestinationNames { get; set; }

        public List<SelectListItem> AvailableWareHouses { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.SelectedTransportDestinationWarehouses")]
        public int[] UserResponsableWarehouseIds { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.SelectedTransportDestinationWarehouses")]
        public string UserResponsableWarehouseNames { get; set; }

        //user roles
        public IList<UserRoleModel> AvailableCompanyUserRoleModels { get; set; }


        //******************T1 DRIVERS SECTION******************
        public DriverUserModel DriverUserModel { get; set; }
        //******************************************************

        #region Nested classes

        public class ActivityLogModel : BaseAppEntityModel
        {
            /// <summary>
            /// Nested row type. Only CreatedOn has companion formatted strings here, and this class
            /// does not compute them.
            /// </summary>
            [AppResourceDisplayName("Web.Users.ActivityLog.Fields.ActivityLogType")]
            public string ActivityLogTypeName { get; set; }
            [AppResourceDisplayName("Web.Users.ActivityLog.Fields.Comment")]
            public string Comment { get; set; }
            [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
            public DateTime CreatedOn { get; set; }
            public string CreatedOnFormatted { get; set; }
            public string CreatedOnRelativeFormat { get; set; }
        }

        #endregion
    }
}
