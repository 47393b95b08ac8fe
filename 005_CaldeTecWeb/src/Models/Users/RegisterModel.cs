/*
 * Binds the registration form: company, contact, code and login details, a chosen membership
 * package and company category, and acceptance state. RegisterValidator checks posted values
 * through the Validator attribute. The available packages and categories are lists of whole model
 * objects rather than SelectListItem entries, so a view builds its own choices from their
 * properties. The constructor creates both lists empty so they can be enumerated before being
 * filled.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Validators.Users;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Users
{
    [Validator(typeof(RegisterValidator))]
    public class RegisterModel : BaseAppModel
    {
        /// <summary>
        /// Without these two assignments the lists would start null and enumerating them would
        /// throw.
        /// </summary>
        public RegisterModel()
        {
            AvailableCompanyCategories = new List<CompanyCategoryModel>();
            AvailableMembershipPackages = new List<MembershipPackageModel>();
        }


        /// <summary>
        /// Both flags default to false when unbound; neither has a display-name attribute.
        /// </summary>
        public bool IsAccepted { get; set; }

        public bool IsFormOpen { get; set; }


        [AppResourceDisplayName("Account.Register.Fields.SubscriptionCode")]
        public string SubscriptionCode { get; set; }

        public string RegisterTerms { get; set; }

        /// <summary>
        /// Nullable so registering with no package chosen binds to null, while CompanyCategoryId
        /// below is a plain int that falls back to zero.
        /// </summary>
        public int? SelectedPackageId { get; set; }

        public int CompanyCategoryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyName")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Phone")]
        [AllowHtml]
        public string CompanyPhone { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.Email")]
        [AllowHtml]
        public string Email { get; set; }


        /// <summary>
        /// Has its own display-name key, separate from Email above, so the two fields get distinct
        /// labels.
        /// </summary>
        [AppResourceDisplayName("Account.Register.Fields.ConfirmEmail")]
        [AllowHtml]
        public string ConfirmEmail { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.FirstName")]
        public string FirstName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.LastName")]
        public string LastName { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.MobilePhone")]
        [AllowHtml]
        public string MobilePhone { get; set; }

        [AppResourceDisplayName("Account.Register.Fields.CompanyCode")]
        [AllowHtml]
        public string CompanyCode { get; set; }

        [AppResourceDisplayName("Web.Users.Fields.BranchCode")]
        public string BranchCode { get; set; }


        [AppResourceDisplayName("Web.Users.Fields.UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// AllowHtml lets the password contain markup characters without request validation
        /// rejecting the post.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Fields.Password")]
        [AllowHtml]
        public string Password { get; set; }

        /// <summary>
        /// Typed as model lists rather than SelectListItem, so a view reads each package's and
        /// category's own properties.
        /// </summary>
        public IList<MembershipPackageModel> AvailableMembershipPackages { get; set; }

        public IList<CompanyCategoryModel> AvailableCompanyCategories { get; set; }

    }
}
