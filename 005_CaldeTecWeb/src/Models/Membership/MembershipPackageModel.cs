/*
 * Carries a membership package for editing and display, together with per-language copies of its
 * name and description. The main model implements ILocalizedModel<MemberShipLocalizedModel>
 * through Locales, a list in which each entry pairs a LanguageId with a translated PackageName and
 * PackageDescription. Several values come twice, as raw data and as ready-made text: the price
 * with FormattedPackagePrice, and the creation and update dates with formatted and relative
 * strings. Audit fields record the creating and last updating user by id and full name.
 */
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Localization;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Membership;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Membership
{
    [Validator(typeof(MembershipPackageValidator))]
    public class MembershipPackageModel : BaseAppEntityModel, ILocalizedModel<MemberShipLocalizedModel>
    {
        /// <summary>
        /// Both lists start empty, so views and mapping code can add to them or loop over them
        /// without a null check.
        /// </summary>
        public MembershipPackageModel()
        {
            AvailableCurrencies = new List<SelectListItem>();
            Locales = new List<MemberShipLocalizedModel>();
        }

        /// <summary>
        /// AllowHtml lets MVC accept markup in this field instead of rejecting the request under
        /// request validation.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageName")]
        [AllowHtml]
        public string PackageName { get; set; }

        /// <summary>
        /// UIHint("TinyMCE") picks the TinyMCE editor template for the description.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageDescription")]
        [AllowHtml]
        [UIHint("TinyMCE")]
        public string PackageDescription { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackagePrice")]
        public decimal? PackagePrice { get; set; }
        /// <summary>
        /// Shares the price label with PackagePrice; this string holds the price as display text,
        /// while PackagePrice keeps the number.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackagePrice")]
        public string FormattedPackagePrice { get; set; }

        /// <summary>
        /// The currency is kept both as an id and as its code text.
        /// </summary>
        public int? PriceCurrencyId { get; set; }
        public string PriceCurrencyCode { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.CreditsCount")]
        public int? CreditsCount { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.IsRecommended")]
        public bool IsRecommended { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.IsSpecialPackage")]
        public bool IsSpecialPackage { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Text forms of CreatedOn, one formatted and one relative; they are separate properties
        /// and are not derived from CreatedOn here.
        /// </summary>
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// Nullable, so a package that was never updated can have no update date and no updating
        /// user.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        public string UpdatedOnFormatted { get; set; }
        public string UpdatedOnRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        public IList<MemberShipLocalizedModel> Locales { get; set; }
        public IList<SelectListItem> AvailableCurrencies { get; set; }
    }

    public partial class MemberShipLocalizedModel : ILocalizedModelLocal
    {
        /// <summary>
        /// Identifies the language that this locale entry's name and description belong to.
        /// </summary>
        public int LanguageId { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageDescription")]
        [AllowHtml]
        [UIHint("TinyMCE")]
        public string PackageDescription { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageName")]
        [AllowHtml]
        public string PackageName { get; set; }
    }
}
