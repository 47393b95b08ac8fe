/*
 * Holds a user's editable profile: picture, email, addresses, location choices, district, identity
 * number, names and phones. UserInfoValidator checks posted values through the Validator
 * attribute. The three Available lists hold dropdown options for the nullable country, city and
 * town ids, and the constructor creates all three empty so a view can enumerate them before
 * options are loaded.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Users;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Users
{
    [Validator(typeof(UserInfoValidator))]
    public class UserInfoModel : BaseAppModel
    {
        /// <summary>
        /// Without these assignments the three lists would start null and a view enumerating them
        /// would throw NullReferenceException.
        /// </summary>
        public UserInfoModel()
        {
            AvailableUserCountries = new List<SelectListItem>();
            AvailableUserCities = new List<SelectListItem>();
            AvailableUserTowns = new List<SelectListItem>();
        }

        public IList<SelectListItem> AvailableUserCountries { get; set; }
        public IList<SelectListItem> AvailableUserCities { get; set; }
        public IList<SelectListItem> AvailableUserTowns { get; set; }

        /// <summary>
        /// UIHint selects the Picture editor template; a null id means no picture, and the URL is
        /// held separately for display.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.ProfilePicture")]
        [UIHint("Picture")]
        public int? PictureId { get; set; }
        public string PictureUrl { get; set; }

        /// <summary>
        /// Unlike the address and phone fields, Email has no AllowHtml, so request validation still
        /// applies to it.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Email")]
        public string Email { get; set; }

        /// <summary>
        /// AllowHtml on the address and phone fields lets values with characters such as &lt; or
        /// &amp; pass request validation.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Address1")]
        [AllowHtml]
        public string Address1 { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Address2")]
        [AllowHtml]
        public string Address2 { get; set; }

        /// <summary>
        /// Country, city and town ids are nullable, so an unselected dropdown binds to null rather
        /// than zero.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Country")]
        public int? CountryId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.DistrictName")]
        public string DistrictName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.IDNumber")]
        public string IDNumber { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.FirstName")]
        public string FirstName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastName")]
        public string LastName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.MobilePhone")]
        [AllowHtml]
        public string MobilePhone { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Phone2")]
        [AllowHtml]
        public string Phone2 { get; set; }
    }
}
