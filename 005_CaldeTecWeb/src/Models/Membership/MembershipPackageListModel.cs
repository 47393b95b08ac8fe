/*
 * Holds the filters for a membership package search: name, description, price and credit ranges,
 * currency and a special-package choice, with option lists for currencies and that choice.
 * MembershipPackageListValidator is attached through FluentValidation's Validator attribute.
 */
using System.Collections.Generic;
using FluentValidation.Attributes;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Membership;

namespace CaldeTec.Web.Models.Membership
{
    [Validator(typeof(MembershipPackageListValidator))]
    public class MembershipPackageListModel : BaseAppModel
    {
        public MembershipPackageListModel()
        {
            // Starts the special-package filter at -1 rather than null, so a model built without
            // bound input carries -1 to whatever reads the filter.
            SearchIsSpecialPackage = -1;
            AvailableCurrencies = new List<SelectListItem>();
            AvailableIsSpecialPackage = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageName")]
        public string SearchPackageName { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackageDescription")]
        public string SearchPackageDescription { get; set; }

        /// <summary>
        /// Price and credits are filtered by From/To pairs of nullable values; only each From half
        /// has a display attribute, and either bound may be left null on its own.
        /// </summary>
        [AppResourceDisplayName("Web.Membership.Packages.Fields.PackagePrice")]
        public decimal? SearchPackagePriceFrom { get; set; }
        public decimal? SearchPackagePriceTo { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.PriceCurrency")]
        public int? SearchPriceCurrencyId { get; set; }

        [AppResourceDisplayName("Web.Membership.Packages.Fields.CreditsCount")]
        public int? SearchCreditsCountFrom { get; set; }
        public int? SearchCreditsCountTo { get; set; }

        public int? SearchIsSpecialPackage { get; set; }

        public IList<SelectListItem> AvailableCurrencies { get; set; }
        public IList<SelectListItem> AvailableIsSpecialPackage { get; set; }
    }
}
